/*
 * Builds the chart drawing-tools sheet: five group tabs (Lines, PriceAdvisors, Figures, Fibonacci,
 * Icons), each with a click area, underline, icon, triangle, panel and divider, plus one image
 * button per drawing tool. CreateBindings connects these views to the view model. It binds colors
 * from the chart color configuration, binds each tab's click to a select command and each tab's
 * underline and panel visibility to SelectedDrawingGroup, and binds each tool button to its add
 * command and a theme-dependent tint. The configuration and selected group also arrive through two
 * bound properties, and both setters call UpdateGroupHeaders. UpdateGroupHeaders does nothing
 * until a configuration is present.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using AndroidX.Core.Widget;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Gives the Android callable wrapper the Java class name "mirinex.ChartDrawingsSheetView", so
    /// layout XML can refer to this view by that name.
    /// </summary>
    [Register("mirinex.ChartDrawingsSheetView")]
    public sealed class ChartDrawingsSheetView : BindableConstraintView<ChartDrawingsSheetView, IChartDrawingsSheetViewModel>
    {
        #region Fields
        /// <summary>
        /// Holds the last configuration pushed by the binding; it stays null until that binding
        /// fires, and UpdateGroupHeaders returns early while it is null.
        /// </summary>
        private IChartColorConfiguration _chartColorsConfiguration;
        /// <summary>
        /// Holds the enum's default value until the SelectedDrawingGroup binding delivers the view
        /// model's value.
        /// </summary>
        private SelectedDrawingGroup _selectedDrawingGroup;
        #endregion

        #region Constructors        
        /// <summary>
        /// Code-only constructor; passes a null attribute set to the base.
        /// </summary>
        public ChartDrawingsSheetView(Context context) : base(context, null) { }

        /// <summary>
        /// Constructor used when the view is inflated from XML, forwarding the layout attributes to
        /// the base.
        /// </summary>
        public ChartDrawingsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }
        #endregion

        #region InflatePriority
        /// <summary>
        /// Returns Fourth to the base class, which decides what that priority means for inflation
        /// order.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.Fourth;
        #endregion

        #region UI Bindings

        #region Groups Panel Divider
        /// <summary>
        /// Like every view property below, this getter calls FindViewById on each access instead of
        /// caching, so each call searches the hierarchy inflated from LayoutId again. FindViewById
        /// returns null when the id is absent from that layout.
        /// </summary>
        private View GroupsPanelDivider => FindViewById<View>(Resource.Id.groups_panel_divider);
        #endregion

        #region Lines
        /// <summary>
        /// The click area runs the group's select command; the underline and panel are bound to be
        /// visible only for this group's SelectedDrawingGroup value.
        /// </summary>
        private View LinesClickArea => FindViewById<View>(Resource.Id.ch_lines_group);
        private View LinesUnderline => FindViewById<View>(Resource.Id.ch_lines_group_underline);

        /// <summary>
        /// Icon and triangle are tinted in UpdateGroupHeader, and the triangle's drawable is
        /// swapped there as well; they are not tinted through the binding set.
        /// </summary>
        private ImageView LinesIcon => FindViewById<ImageView>(Resource.Id.ch_lines_icon);
        private ImageView LinesTriangle => FindViewById<ImageView>(Resource.Id.ch_lines_triangle);
        private ConstraintLayout LinesPanel => FindViewById<ConstraintLayout>(Resource.Id.ch_lines_panel);

        /// <summary>
        /// The divider's background is bound to the configuration's SheetPanelDivider color, like
        /// the other group dividers and GroupsPanelDivider.
        /// </summary>
        private View LinesDivider => FindViewById<View>(Resource.Id.lines_panel_divider);
        #endregion

        #region PriceAdvisors
        /// <summary>
        /// Same arrangement as the Lines group, keyed on SelectedDrawingGroup.PriceAdvisors and
        /// SelectPriceAdvisorsGroupCommand.
        /// </summary>
        private View PriceAdvisorsClickArea => FindViewById<View>(Resource.Id.ch_price_advisors_group);
        private View PriceAdvisorsUnderline => FindViewById<View>(Resource.Id.ch_price_advisors_group_underline);

        private ImageView PriceAdvisorsIcon => FindViewById<ImageView>(Resource.Id.ch_price_advisors_icon);
        private ImageView PriceAdvisorsTriangle => FindViewById<ImageView>(Resource.Id.ch_price_advisors_triangle);
        private ConstraintLayout PriceAdvisorsPanel => FindViewById<ConstraintLayout>(Resource.Id.ch_price_advisors_panel);

        private View PriceAdvisorsDivider => FindViewById<View>(Resource.Id.price_advisors_panel_divider);
        #endregion

        #region Figures
        /// <summary>
        /// Same arrangement as the Lines group, keyed on SelectedDrawingGroup.Figures and
        /// SelectFiguresGroupCommand.
        /// </summary>
        private View FiguresClickArea => FindViewById<View>(Resource.Id.ch_figures_group);
        private View FiguresUnderline => FindViewById<View>(Resource.Id.ch_figures_group_underline);

        private ImageView FiguresIcon => FindViewById<ImageView>(Resource.Id.ch_figures_icon);
        private ImageView FiguresTriangle => FindViewById<ImageView>(Resource.Id.ch_figures_triangle);
        private ConstraintLayout FiguresPanel => FindViewById<ConstraintLayout>(Resource.Id.ch_figures_panel);

        private View FiguresDivider => FindViewById<View>(Resource.Id.figures_panel_divider);
        #endregion

        #region Fibonacci
        /// <summary>
        /// Same arrangement as the Lines group, keyed on SelectedDrawingGroup.Fibonacci and
        /// SelectFibonacciGroupCommand.
        /// </summary>
        private View FibonacciClickArea => FindViewById<View>(Resource.Id.ch_fibonacci_group);
        private View FibonacciUnderline => FindViewById<View>(Resource.Id.ch_fibonacci_group_underline);

        private ImageView FibonacciIcon => FindViewById<ImageView>(Resource.Id.ch_fibonacci_icon);
        private ImageView FibonacciTriangle => FindViewById<ImageView>(Resource.Id.ch_fibonacci_triangle);
        private ConstraintLayout FibonacciPanel => FindViewById<ConstraintLayout>(Resource.Id.ch_fibonacci_panel);

        private View FibonacciDivider => FindViewById<View>(Resource.Id.fibonacci_panel_divider);
        #endregion

        #region Icons
        /// <summary>
        /// These Icons views are keyed on SelectedDrawingGroup.Shapes, both in the visibility
        /// bindings and in UpdateGroupHeaders, and their click runs SelectIconsGroupCommand.
        /// </summary>
        private View IconsClickArea => FindViewById<View>(Resource.Id.ch_icons_group);
        private View IconsUnderline => FindViewById<View>(Resource.Id.ch_icons_group_underline);

        private ImageView IconsIcon => FindViewById<ImageView>(Resource.Id.ch_icons_icon);
        private ImageView IconsTriangle => FindViewById<ImageView>(Resource.Id.ch_icons_triangle);
        private ConstraintLayout IconsPanel => FindViewById<ConstraintLayout>(Resource.Id.ch_icons_panel);

        private View IconsDivider => FindViewById<View>(Resource.Id.icons_panel_divider);
        #endregion

        // LINES

            #region HorizontalLineImageView
        private ImageView HorizontalLineImageView => FindViewById<ImageView>(Resource.Id.ch_horizontal_line);            
        #endregion

        #region VerticalLineImageView
        /// <summary>
        /// Tool buttons like this one are bound to their add command with click and enabled state,
        /// while quick repeated taps are ignored. Their tint follows the theme through
        /// ThemeToChartSelectableIconResourceIdConverter.
        /// </summary>
        private ImageView VerticalLineImageView => FindViewById<ImageView>(Resource.Id.ch_vertical_line);            
        #endregion

        #region TrendLineImageView
        private ImageView TrendLineImageView => FindViewById<ImageView>(Resource.Id.ch_trend_line);            
        #endregion

        #region RayImageView
        private ImageView RayImageView => FindViewById<ImageView>(Resource.Id.ch_ray);            
        #endregion
        
        // FIBONACCI

            #region FibonacciRetracementImageView
        private ImageView FibonacciRetracementImageView => FindViewById<ImageView>(Resource.Id.ch_fibonacci_retracement);            
        #endregion

        #region FibonacciExpansionImageView
        private ImageView FibonacciExpansionImageView => FindViewById<ImageView>(Resource.Id.ch_fibonacci_expansion);            
        #endregion

        #region EquidistantPriceChannelImageView
        private ImageView EquidistantPriceChannelImageView => FindViewById<ImageView>(Resource.Id.ch_equidistant_price_channel);            
        #endregion

        // OTHER

            #region RectangleImageView
        private ImageView RectangleImageView => FindViewById<ImageView>(Resource.Id.ch_rectangle);            
        #endregion

        #region TextImageView
        private ImageView TextImageView => FindViewById<ImageView>(Resource.Id.ch_text);            
        #endregion

        #region EllipseImageView
        private ImageView EllipseImageView => FindViewById<ImageView>(Resource.Id.ch_ellipse);            
        #endregion

        #region ArrowLineImageView
        private ImageView ArrowLineImageView => FindViewById<ImageView>(Resource.Id.ch_arrow_line);            
        #endregion

        #region TriangleImageView
        private ImageView TriangleImageView => FindViewById<ImageView>(Resource.Id.ch_triangle);            
        #endregion

        #region FibonacciArc3ImageView
        /// <summary>
        /// Resolves the ch_fibonacci_arc id, and its click is bound to AddFibonacciArcCommand.
        /// </summary>
        private ImageView FibonacciArc3ImageView => FindViewById<ImageView>(Resource.Id.ch_fibonacci_arc);            
        #endregion

        #region PitchforkAndrewsImageView
        private ImageView PitchforkAndrewsImageView => FindViewById<ImageView>(Resource.Id.ch_pitchfork_andrews);            
        #endregion

        #region PitchforkSchiffImageView
        private ImageView PitchforkSchiffImageView => FindViewById<ImageView>(Resource.Id.ch_pitchfork_schiff);            
        #endregion

        #region PitchforkModifiedSchiffImageView
        private ImageView PitchforkModifiedSchiffImageView => FindViewById<ImageView>(Resource.Id.ch_pitchfork_modified_schiff);            
        #endregion

        #region FibonacciTimezonesImageView
        private ImageView FibonacciTimezonesImageView => FindViewById<ImageView>(Resource.Id.ch_fibonacci_timezones);            
        #endregion

        #region FibonacciFan3ImageView
        /// <summary>
        /// Resolves the ch_fibonacci_fan id, and its click is bound to AddFibonacciFanCommand.
        /// </summary>
        private ImageView FibonacciFan3ImageView => FindViewById<ImageView>(Resource.Id.ch_fibonacci_fan);            
        #endregion
        #endregion

        #region LayoutId
        /// <summary>
        /// Layout the base inflates; every FindViewById property above depends on the ids it
        /// defines.
        /// </summary>
        protected override int LayoutId => Resource.Layout.sheet_chart_drawings_layout;
        #endregion

        #region View model bindings
        /// <summary>
        /// Registers every binding in a single fluent chain. Some bindings set background colors:
        /// the sheet and the underlines use SheetPanelBackground, and all dividers use
        /// SheetPanelDivider. Two BindProperty calls feed ChartColorsConfiguration and
        /// SelectedDrawingGroup into this view. Each tab also gets a click binding plus a
        /// visibility binding for its underline and its panel. Tool buttons get a command binding
        /// plus a tint binding.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartDrawingsSheetView, IChartDrawingsSheetViewModel> bindingSet)
        {
            // Runs the base bindings first so that its registrations are kept alongside the ones
            // added here.
            base.CreateBindings(bindingSet);

            // For each visibility binding, EqualToVisibleNotEqualToGoneConverter receives the
            // group's enum member as its parameter and compares it with the view model's
            // SelectedDrawingGroup. That is how one SelectedDrawingGroup value drives the
            // underline and panel visibility of all five tabs.
            bindingSet
            .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)

            .BindBackgroundToPclColor(GroupsPanelDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindBackgroundToPclColor(LinesDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindBackgroundToPclColor(PriceAdvisorsDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindBackgroundToPclColor(FiguresDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindBackgroundToPclColor(FibonacciDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)
            .BindBackgroundToPclColor(IconsDivider, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider)

            .BindProperty(this, v => v.ChartColorsConfiguration, vm => vm.MainThreadChartColorsViewModel.Configuration)
            .BindProperty(this, v => v.SelectedDrawingGroup, vm => vm.SelectedDrawingGroup)

                // Lines
            .BindBackgroundToPclColor(LinesUnderline, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
            .BindClick(LinesClickArea, vm => vm.SelectLinesGroupCommand)
            .BindVisibility(LinesUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Lines)
            .BindVisibility(LinesPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Lines)

                // PriceAdvisors
            .BindBackgroundToPclColor(PriceAdvisorsUnderline, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
            .BindClick(PriceAdvisorsClickArea, vm => vm.SelectPriceAdvisorsGroupCommand)
            .BindVisibility(PriceAdvisorsUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.PriceAdvisors)
            .BindVisibility(PriceAdvisorsPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.PriceAdvisors)

                // Figures
            .BindBackgroundToPclColor(FiguresUnderline, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
            .BindClick(FiguresClickArea, vm => vm.SelectFiguresGroupCommand)
            .BindVisibility(FiguresUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Figures)
            .BindVisibility(FiguresPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Figures)

                // Fibonacci
            .BindBackgroundToPclColor(FibonacciUnderline, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
            .BindClick(FibonacciClickArea, vm => vm.SelectFibonacciGroupCommand)
            .BindVisibility(FibonacciUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Fibonacci)
            .BindVisibility(FibonacciPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Fibonacci)

                // Icons
            .BindBackgroundToPclColor(IconsUnderline, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
            .BindClick(IconsClickArea, vm => vm.SelectIconsGroupCommand)
            .BindVisibility(IconsUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Shapes)
            .BindVisibility(IconsPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Shapes)

            // LINES
                .BindClickAndEnabilityIgnoreQuickClick(HorizontalLineImageView, vm => vm.AddHorizontalLineCommand)
                    .BindImageTintFromResourceId(HorizontalLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(VerticalLineImageView, vm => vm.AddVerticalLineCommand)
                    .BindImageTintFromResourceId(VerticalLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(TrendLineImageView, vm => vm.AddTrendLineCommand)
                    .BindImageTintFromResourceId(TrendLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(RayImageView, vm => vm.AddRayCommand)
                    .BindImageTintFromResourceId(RayImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

            // FIBONACCI
                .BindClickAndEnabilityIgnoreQuickClick(FibonacciRetracementImageView, vm => vm.AddFibonacciRetracementCommand)
                    .BindImageTintFromResourceId(FibonacciRetracementImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(FibonacciExpansionImageView, vm => vm.AddFibonacciExpansionCommand)
                    .BindImageTintFromResourceId(FibonacciExpansionImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(EquidistantPriceChannelImageView, vm => vm.AddEquidistantPriceChannelCommand)
                    .BindImageTintFromResourceId(EquidistantPriceChannelImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

            // OTHER
                .BindClickAndEnabilityIgnoreQuickClick(RectangleImageView, vm => vm.AddRectangleCommand)
                    .BindImageTintFromResourceId(RectangleImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(TextImageView, vm => vm.AddTextCommand)
                    .BindImageTintFromResourceId(TextImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(EllipseImageView, vm => vm.AddEllipseCommand)
                    .BindImageTintFromResourceId(EllipseImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(ArrowLineImageView, vm => vm.AddArrowLineCommand)
                    .BindImageTintFromResourceId(ArrowLineImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(TriangleImageView, vm => vm.AddTriangleCommand)
                    .BindImageTintFromResourceId(TriangleImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(PitchforkAndrewsImageView, vm => vm.AddPitchforkAndrewsCommand)
                    .BindImageTintFromResourceId(PitchforkAndrewsImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(PitchforkSchiffImageView, vm => vm.AddPitchforkSchiffCommand)
                    .BindImageTintFromResourceId(PitchforkSchiffImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(PitchforkModifiedSchiffImageView, vm => vm.AddPitchforkModifiedSchiffCommand)
                    .BindImageTintFromResourceId(PitchforkModifiedSchiffImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(FibonacciArc3ImageView, vm => vm.AddFibonacciArcCommand)
                    .BindImageTintFromResourceId(FibonacciArc3ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(FibonacciTimezonesImageView, vm => vm.AddFibonacciTimezonesCommand)
                    .BindImageTintFromResourceId(FibonacciTimezonesImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)

                .BindClickAndEnabilityIgnoreQuickClick(FibonacciFan3ImageView, vm => vm.AddFibonacciFanCommand)
                    .BindImageTintFromResourceId(FibonacciFan3ImageView, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set by the BindProperty binding rather than by direct calls, which is why it carries
        /// UsedImplicitly.
        /// </summary>
        [UsedImplicitly]
        public IChartColorConfiguration ChartColorsConfiguration
        {
            get => _chartColorsConfiguration;
            // Any assignment triggers a header refresh, even one that repeats the current value.
            set
            {
                // Store before refreshing, because UpdateGroupHeader reads the configuration back
                // through this property.
                _chartColorsConfiguration = value;
                // If the selected group arrived earlier while the configuration was still null,
                // this call is the first one that paints the headers.
                UpdateGroupHeaders();
            }
        }

        /// <summary>
        /// Set by the BindProperty binding rather than by direct calls; the Lines/Figures tab
        /// visibility comes from separate bindings to the same view-model value.
        /// </summary>
        [UsedImplicitly]
        public SelectedDrawingGroup SelectedDrawingGroup
        {
            get => _selectedDrawingGroup;
            // Because both setters refresh, the headers end up correct whichever of the two
            // bindings fires first.
            set
            {
                // Store before refreshing, because UpdateGroupHeader compares each group against
                // this property.
                _selectedDrawingGroup = value;
                UpdateGroupHeaders();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Repaints all five tab headers from the current configuration and selected group.
        /// </summary>
        private void UpdateGroupHeaders()
        {
            // Without a configuration, UpdateGroupHeader would dereference a null
            // ChartColorsConfiguration, so the refresh waits until the configuration setter runs.
            if (_chartColorsConfiguration == null)
            {
                return;
            }

            // One call per tab. For example, if SelectedDrawingGroup is Fibonacci, the Fibonacci
            // header gets MenuLabelAccentForeground and the ic_arrow_up_control_point drawable,
            // while the other four get IconColor and the disabled drawable. If the value matches
            // none of the five members, all five headers get IconColor and the disabled drawable.
            UpdateGroupHeader(LinesIcon, LinesTriangle, SelectedDrawingGroup.Lines);
            UpdateGroupHeader(PriceAdvisorsIcon, PriceAdvisorsTriangle, SelectedDrawingGroup.PriceAdvisors);
            UpdateGroupHeader(FiguresIcon, FiguresTriangle, SelectedDrawingGroup.Figures);
            UpdateGroupHeader(FibonacciIcon, FibonacciTriangle, SelectedDrawingGroup.Fibonacci);
            // The Icons header is compared against SelectedDrawingGroup.Shapes, which matches the
            // Shapes member used in its visibility bindings.
            UpdateGroupHeader(IconsIcon, IconsTriangle, SelectedDrawingGroup.Shapes);
        }

        /// <summary>
        /// Styles a single header: the accent color and the active arrow when the group equals
        /// SelectedDrawingGroup, and IconColor and the disabled arrow otherwise. It needs a
        /// non-null ChartColorsConfiguration, which UpdateGroupHeaders checks.
        /// </summary>
        private void UpdateGroupHeader(ImageView iconImageView, ImageView triangleImageView, SelectedDrawingGroup group)
        {
            // The configuration's color is converted once into a ColorStateList, and that same
            // list is applied to both the icon and the triangle.
            var colorStateList = PclColorToColorStateListConverter.Convert(SelectedDrawingGroup == group
                ? ChartColorsConfiguration.MenuLabelAccentForeground
                : ChartColorsConfiguration.IconColor);

            // ImageViewCompat from AndroidX sets the tint through one call on any supported API
            // level.
            ImageViewCompat.SetImageTintList(iconImageView, colorStateList);
            ImageViewCompat.SetImageTintList(triangleImageView, colorStateList);

            // The triangle drawable is fetched from resources through ContextCompat on every
            // refresh, choosing between two drawables by the same equality test as the color
            // above.
            triangleImageView.SetImageDrawable(ContextCompat.GetDrawable(Context,
                SelectedDrawingGroup == group
                ? Resource.Drawable.ic_arrow_up_control_point
                : Resource.Drawable.ic_arrow_up_control_point_disabled));
        }
        #endregion
    }
}
