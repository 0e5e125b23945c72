/*
 * A recycler view holder that lets the user set a drawing's opacity with a slider and its color
 * from a horizontal row of swatches. CreateBindings wires the slider, icon tints, color icon,
 * swatch list and custom-color button to the row's view model. Attaching to the window hooks the
 * color icon and back button, which flip IsColorRowVisible between the main slider container and
 * the color row. Each time the swatch list rebuilds its views, the holder finds the selected
 * swatch and queues a UI-thread animation that centers it when it lies outside the visible scroll
 * range. Detaching and disposing unhook the handlers, and disposing also cancels any pending or
 * running scroll.
 */
using System;
using System.Linq;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.View;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Object = Java.Lang.Object;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingColorAndOpacityRowItemView : BaseRecyclerViewHolder<ColorAndOpacityRowParameterViewModel>
    {
        /// <summary>
        /// Length in milliseconds of the animated scroll that brings the selected swatch into view.
        /// </summary>
        private const int AutoscrollDurationMilliseconds = 200;
        private bool _isColorRowVisible;
        /// <summary>
        /// Set at the start of Dispose and checked by the sync handler, so a sync that arrives
        /// after disposal does nothing.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// The last scroll animation started; a running one is cancelled before a new one starts
        /// and again on dispose, so two animations never drive ScrollX at once.
        /// </summary>
        private Animator _scrollAnimator;
        /// <summary>
        /// Cancelled and replaced on every swatch sync; its public token goes to the dispatcher
        /// with the queued scroll, and disposal cancels it.
        /// </summary>
        private PrivateCancellationToken _scrollToSelectedCancellationToken;

        public DrawingSettingColorAndOpacityRowItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        [UsedImplicitly]
        public bool IsColorRowVisible
        {
            get => _isColorRowVisible;
            // The main container and the color row are mutually exclusive: true hides the slider
            // container and shows the color row, back button and divider, and false reverses all
            // four. Each view is skipped if its lookup returns null, and the change event is
            // raised on every set, even when the value is unchanged.
            set
            {
                _isColorRowVisible = value;

                if (MainViewContainer is not null)
                {
                    MainViewContainer.Visibility = IsColorRowVisible ? ViewStates.Gone : ViewStates.Visible;
                }

                if (ColorRow is not null)
                {
                    ColorRow.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                if (BackButton is not null)
                {
                    BackButton.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                if (DividerBetweenBackAndColorsList is not null)
                {
                    DividerBetweenBackAndColorsList.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                IsColorRowVisibleChanged.Raise(null);
            }
        }

        /// <summary>
        /// Each of these properties looks its view up by id on every access instead of caching it.
        /// </summary>
        private SeekBar Slider => this.FindViewById<SeekBar>(Resource.Id.drawingSettingColorAndOpacityRowItemSlider);
        private ImageView LeftImage => this.FindViewById<ImageView>(Resource.Id.drawingSettingColorAndOpacityRowItemLeftImage);
        private ImageView RightImage => this.FindViewById<ImageView>(Resource.Id.drawingSettingColorAndOpacityRowItemRightImage);
        private View ColorIconView => this.FindViewById<View>(Resource.Id.drawingSettingColorAndOpacityRowItemColorIconView);
        private HorizontalScrollView ColorRow => this.FindViewById<HorizontalScrollView>(Resource.Id.drawingSettingColorAndOpacityRowItemColorRow);
        private ConstraintLayout MainViewContainer => this.FindViewById<ConstraintLayout>(Resource.Id.drawingSettingColorAndOpacityRowItemMainViewContainer);
        private HorizontalItemsControl HorizontalItemsControl => this.FindViewById<HorizontalItemsControl>(Resource.Id.drawingSettingColorAndOpacityRowItemHorizontalItemsControl);
        private Button CustomButton => this.FindViewById<Button>(Resource.Id.drawingSettingColorAndOpacityRowItemCustomButton);
        private Button BackButton => this.FindViewById<Button>(Resource.Id.drawingSettingColorAndOpacityRowItemBackButton);
        private View CustomButtonUnderlineView => this.FindViewById<View>(Resource.Id.drawingSettingColorAndOpacityRowItemCustomButtonUnderlineView);
        private View DividerBetweenBackAndColorsList => this.FindViewById<View>(Resource.Id.drawingSettingColorAndOpacityRowItemDividerBetweenBackAndColorsList);

        [UsedImplicitly]
        public event EventHandler IsColorRowVisibleChanged;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ColorAndOpacityRowParameterViewModel>, ColorAndOpacityRowParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Set before ItemsSource is bound below, so the items control can turn each color view
            // model into a swatch view.
            HorizontalItemsControl.SetViewFactory(ViewFactory);

            bindingSet
                .BindProperty(this, v => v.IsColorRowVisible, vm => vm.IsColorRowVisible, BindingMode.Default);

            bindingSet
                .BindProgressBarValue(Slider, vm => vm.SliderOpacityDrawingParameterViewModel.Value, vm => vm.SliderOpacityDrawingParameterViewModel.MaxValue)
                .BindBackgroundToPclColor(ItemView, vm => vm.SliderOpacityDrawingParameterViewModel.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

            bindingSet
                .BindImageTintFromResourceId(LeftImage, vm => vm.SliderOpacityDrawingParameterViewModel.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance)
                .BindImageTintFromResourceId(RightImage, vm => vm.SliderOpacityDrawingParameterViewModel.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);

            // The color icon's background is rebuilt as a new ring drawable each time the color
            // changes.
            bindingSet
                .BindOneWay(ColorIconView, (v, value) => v.Background = ColorRingDrawableFactory.CreateColorRingDrawable(value.ToAndroidColor(), false), vm => vm.ColorParameterViewModel.Color);

            bindingSet
                .BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.ColorRowParameterViewModel.SelectableColors, BindingMode.Default)
                .BindClick(CustomButton, vm => vm.ColorRowParameterViewModel.SelectCustomColorCommand);

            // The combiner reduces the selected swatch and the current color to an optional color.
            // A null result gives the button the third_black resource color and hides the
            // underline; a value colors both the button text and the underline.
            bindingSet
                .BindOneWayCombining(CustomButton, (d, value) => d.SetTextColor(value?.ToAndroidColor() ?? Resource.Color.third_black.ColorFromResourceId()), ObjectAndColorToColorWhenObjectNullCombiner.Instance, vm => vm.ColorRowParameterViewModel.SelectedColorViewModel, vm => vm.ColorRowParameterViewModel.Color)
                .BindOneWayCombining(CustomButtonUnderlineView, (e, value) =>
                {
                    if (value.HasValue)
                    {
                        e.Visibility = ViewStates.Visible;
                        e.SetBackgroundColor(value.Value.ToAndroidColor());
                    }
                    else
                    {
                        e.Visibility = ViewStates.Gone;
                    }
                }, ObjectAndColorToColorWhenObjectNullCombiner.Instance, vm => vm.ColorRowParameterViewModel.SelectedColorViewModel, vm => vm.ColorRowParameterViewModel.Color);

            // ItemView's background is bound a second time, from the color row's colors view
            // model; both bindings write the same property.
            bindingSet
                .BindBackgroundToPclColor(ItemView, vm => vm.ColorRowParameterViewModel.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
            // Progress tint lists exist only from API 21, so this binding is added only there. The
            // filled part keeps the fixed secondary color, while the track follows ToolsPanelTint.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                bindingSet.BindOneWay(Slider, (v, value) =>
                {
                    v.ProgressTintList = ColorStateList.ValueOf(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(v.Context, Resource.Color.secondary)));
                    v.ProgressBackgroundTintList = ColorStateList.ValueOf(value.ToAndroidColor());
                }, vm => vm.SliderOpacityDrawingParameterViewModel.MainThreadChartColorsViewModel.Configuration.ToolsPanelTint);
            }
        }

        public override void OnAttachedToWindow()
        {
            // Handlers are added here and removed in OnDetachedFromWindow, so each attach and
            // detach pair leaves no duplicate subscriptions.
            base.OnAttachedToWindow();

            LeftImage.Clickable = false;
            ColorIconView.Click += ShowColorRow;
            BackButton.Click += HideColorRow;

            HorizontalItemsControl.ViewModelsToViewsSynced += HorizontalItemsControlOnViewModelsToViewsSynced;
        }

        public override void OnDetachedFromWindow()
        {
            HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
            ColorIconView.Click -= ShowColorRow;
            BackButton.Click -= HideColorRow;
            // Resetting on detach means a recycled holder comes back showing the slider rather
            // than the color row.
            IsColorRowVisible = false;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Every item is cast to IColorViewModel, so an item of any other type throws
        /// InvalidCastException.
        /// </summary>
        private static Android.Views.View ViewFactory(object viewModel, Context context) => new DrawingSheetSelectableColorView(context, null) { DataContext = (IColorViewModel)viewModel };

        private void ShowColorRow(object sender, EventArgs e) => IsColorRowVisible = true;

        private void HideColorRow(object sender, EventArgs e) => IsColorRowVisible = false;

        private void HorizontalItemsControlOnViewModelsToViewsSynced()
        {
            if (_isDisposed)
            {
                return;
            }

            // The scroll only runs when the holder's DataContext is a ColorAndOpacityRowParameterViewModel;
            // for any other DataContext the sync is ignored.
            if (DataContext is ColorAndOpacityRowParameterViewModel colorAndOpacityRowParameterViewModel)
            {
                var colorRowParameterViewModel = colorAndOpacityRowParameterViewModel.ColorRowParameterViewModel;
                // Takes the swatch views currently in the items panel, in layout order.
                var selectableColors = HorizontalItemsControl.ItemsPanel.EnumerateDirectChildren().OfType<DrawingSheetSelectableColorView>().ToArray();
                // When no swatch holds the selected view model, the last swatch is used as the
                // scroll target.
                var selectedColorView = selectableColors.FirstOrDefault(child => child.DataContext == colorRowParameterViewModel.SelectedColorViewModel) ?? selectableColors.Last();
                // Cancelling the previous token before creating a new one means only the scroll
                // queued by the latest sync is meant to run.
                _scrollToSelectedCancellationToken?.Cancel();
                _scrollToSelectedCancellationToken = new PrivateCancellationToken();
                Common.Domain.Application.RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(
                    () =>
                    {
                        // Scrolls only when the swatch extends past the visible window. Example:
                        // ScrollX 0, Width 300, swatch Left 280, Right 340; Right is past 300, so
                        // a scroll starts.
                        if (selectedColorView.Left < ColorRow.ScrollX || selectedColorView.Right > ColorRow.ScrollX + ColorRow.Width)
                        {
                            if (_scrollToSelectedCancellationToken.IsCanceled)
                            {
                                return;
                            }

                            // A running animation is stopped first so it cannot keep writing
                            // ScrollX against the new target.
                            if (_scrollAnimator?.IsRunning == true)
                            {
                                _scrollAnimator.Cancel();
                            }

                            // The target centers the swatch: (Left + Right - Width) / 2. With Left
                            // 280, Right 340 and Width 300, this gives (620 - 300) / 2 = 160, so
                            // the swatch center at 310 sits 150 px into a 300 px window.
                            _scrollAnimator = ObjectAnimator.OfInt(ColorRow, "ScrollX", ColorRow.ScrollX, (selectedColorView.Left + selectedColorView.Right - ColorRow.Width) / 2).NotNull().SetDuration(AutoscrollDurationMilliseconds);

                            _scrollAnimator.Start();
                        }
                    },
                    cancellationToken: _scrollToSelectedCancellationToken.PublicToken);
            }
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The button text comes from the localized strings, replacing whatever the layout set.
            CustomButton.Text = MobileStrings.Custom;
        }

        protected override void Dispose(bool disposing)
        {
            // Set before the disposing check, so the sync handler stops even on the finalizer
            // path.
            _isDisposed = true;

            if (disposing)
            {
                _scrollToSelectedCancellationToken?.TryCancel();

                if (_scrollAnimator?.IsRunning == true)
                {
                    _scrollAnimator.Cancel();
                }

                _scrollAnimator?.Dispose();
                
                // Also unhooked here in case the holder is disposed while still attached.
                HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
            }

            base.Dispose(disposing);
        }
    }
}
