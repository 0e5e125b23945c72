/*
 * Shows a chart alert banner that slides in and out. The view model supplies the title, icon,
 * visibility and hide command, and the IsVisible binding drives the animations. Showing makes the
 * view visible as the container starts sliding down. Hiding slides the container up by its own
 * height and sets the view to Gone only afterwards. Colors follow the main-thread chart color view
 * model.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.System;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Extensions;
using Color = Core.Framework.Extension.System.Color;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Alerts
{
    [Register("mirinex.ChartAlertsPanelView")]
	public class ChartAlertsPanelView : BindableConstraintView<ChartAlertsPanelView, IChartAlertsPanelViewModel>
    {
        /// <summary>
        /// Used as the duration of both the show and hide slides.
        /// </summary>
        private const int AnimationDurationInMs = 100;
		/// <summary>
		/// The shown container rests this far below its layout position; it is converted to pixels
		/// each time the show animation starts.
		/// </summary>
		private const int AlertVerticalOffsetInDp = 16;
        public ChartAlertsPanelView([NotNull] Context context, [NotNull] IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        private bool _isVisible;

        [UsedImplicitly]
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                // Setting the same value again starts no animation. Because the field starts
                // false, an initial false does nothing.
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;

                if (value)
                {
					// Visibility is switched in the start action so the view is already visible
					// while the container slides down.
					AlertContainer?.Animate()?
						.SetDuration(AnimationDurationInMs)?
							.TranslationY(AlertVerticalOffsetInDp.ToPixelsFloat())
							.WithStartAction(() =>
							{
								Visibility = ViewStates.Visible;
							});
                }
                else
                {
					// A negative height moves the container fully above its layout position. Gone
					// is applied only after this slide ends, so the exit stays visible.
					AlertContainer?.Animate()?
						.SetDuration(AnimationDurationInMs)?
							.TranslationY(0 - AlertContainer.Height)
							.WithEndAction(() =>
							{
								Visibility = ViewStates.Gone;
							});
                }
            }
        }

        #region View references

        /// <summary>
        /// Each of these view properties is looked up by id on every access rather than cached.
        /// </summary>
        private View AlertContainer => FindViewById<View>(Resource.Id.AlertContainer);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.IconImageView);

        #endregion

        protected override int LayoutId => Resource.Layout.ChartAlertsPanelView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartAlertsPanelView, IChartAlertsPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // IsVisible is bound one way into the property above so its animation logic runs;
            // tapping the banner executes HideAlertCommand.
            bindingSet
	            .BindText(TitleTextView, x => x.Title)
                .BindImageResourceFromId(IconImageView, x => x.Icon, AlertMessageIconToImageIdConverter.Instance)
	            .BindOneWay(this, (v, value) => v.IsVisible = value, x => x.IsVisible)
                .BindClick(AlertContainer, x => x.HideAlertCommand);

            // The background resource is chosen from the theme, while the title text and icon tint
            // share the half-transparent menu label color.
            bindingSet
				.BindBackgroundResourceId(AlertContainer, x => x.MainThreadChartColorsViewModel.Theme, ChartAlertMessageBackgroundConverter.Instance, null)
				.BindTextColorToPclColor(TitleTextView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
				.BindImageTintFromColor<ChartAlertsPanelView, IChartAlertsPanelViewModel, Color, ImageView>(IconImageView, x => x.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent, PclColorToAndroidColorConverter.Instance);
        }
    }
}
