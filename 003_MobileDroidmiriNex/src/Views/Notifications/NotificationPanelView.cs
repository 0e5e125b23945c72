/*
 * Hosts the notification panel, bound to an INotificationPanelViewModel: a recycler list of queued
 * notifications under a toolbar with a state icon and a divider shadow. CreateBindings wires the
 * list's item source and template selector, the icon's drawable and tint from the notification
 * state, and background colors from the theme. The icon tint depends on two view-model values at
 * once, so it is bound through a tuple combiner and recomputed when either of them changes.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Common.Domain.Application.Themes;
using Common.Domain.PopupNotifications;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Notifications;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	[Register("mirinex.NotificationPanelView")]
	public sealed class NotificationPanelView : 
		BindableConstraintView<NotificationPanelView, INotificationPanelViewModel>
	{
		public NotificationPanelView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
		
		/// <summary>
		/// Fixed background used only for the Dark theme; it is parsed again on each read.
		/// </summary>
		private static Color BG_Neutral_Secondary => Color.ParseColor("#1E1E1E");

		/// <summary>
		/// These view properties run FindViewById on each access rather than holding a reference.
		/// </summary>
		private DecoratedRecyclerViewWithoutAnimator DecoratedRecyclerViewWithoutAnimator =>
			FindViewById<DecoratedRecyclerViewWithoutAnimator>(Resource.Id.notification_queue);
		
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.notification_icon);
		
		private View View => FindViewById<View>(Resource.Id.notification_toolbar);
		
		private View TopShadow => FindViewById<View>(Resource.Id.notification_header_divider);

		protected override int LayoutId => Resource.Layout.notification_panel_view_control;

		/// <summary>
		/// Idle and Default take the theme's primary foreground color, Error and Success the
		/// ctr_fibre_5s color resource, and Warning ctr_bronze_5s. Any other enum value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static void SetImageTint(ImageView imageView, PopupNotificationState popupNotificationState, Theme theme)
		{
			switch (popupNotificationState)
			{
				case PopupNotificationState.Idle:
					ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(theme.ToFG_PrimaryColor()));
					break;
				case PopupNotificationState.Error:
					ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(imageView.GetColorById(Resource.Color.ctr_fibre_5s)));
					break;
				case PopupNotificationState.Success:
					ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(imageView.GetColorById(Resource.Color.ctr_fibre_5s)));
					break;
				case PopupNotificationState.Warning:
					ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(imageView.GetColorById(Resource.Color.ctr_bronze_5s)));
					break;
				case PopupNotificationState.Default:
				{
					ImageViewCompat.SetImageTintList(imageView, ColorStateList.ValueOf(theme.ToFG_PrimaryColor()));
				}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<NotificationPanelView, INotificationPanelViewModel> bindingSet)
		{
			// The base bindings are created first. The template selector is then set on the list
			// before its ItemsSource is bound.
			base.CreateBindings(bindingSet);
			
			DecoratedRecyclerViewWithoutAnimator.SetItemTemplateSelector(new NotificationItemTemplateSelector());
			
			bindingSet.BindVisibility(this, vm => vm.IsVisible, ViewStates.Gone)
				.BindProperty(DecoratedRecyclerViewWithoutAnimator,
					view => view.ItemsSource, vm => vm.Notifications)
				.BindDrawableId(ImageView, vm => vm.State, NotificationStateToImageIdConverter.Instance);

			// Item1 is the state and Item2 the theme, in the order of the two view-model
			// expressions, so a change to either one re-tints the icon.
			bindingSet.BindOneWayCombining(ImageView,
					(v, tuple) => SetImageTint(v, tuple.Item1, tuple.Item2),
					TupleCombiner<PopupNotificationState, Theme>.Instance,
					vm => vm.State, vm => vm.Theme);

			// The list and the toolbar get the same background from GetColorTemporary. The divider
			// switches between two gradient drawables: front for Light, back for any other theme.
			bindingSet.BindOneWay(
					DecoratedRecyclerViewWithoutAnimator, (view, value) =>
					{
						view.SetBackgroundColor(GetColorTemporary(view, value));
					}, vm => vm.Theme)
				.BindOneWay(
					View, (view, value) =>
					{
						view.SetBackgroundColor(GetColorTemporary(view, value));
					}, vm => vm.Theme)
				.BindOneWay(
					TopShadow,
					(view, value) => view.SetBackgroundResource(
						value == Theme.Light
							? Resource.Drawable.notification_panel_gradient_front
							: Resource.Drawable.notification_panel_gradient_back),
					vm => vm.Theme);
		}

		[Obsolete("Temporary theming")]
		private static Color GetColorTemporary(View view, Theme value)
		{
			// Every theme other than Dark, Light included, reads surface_background from
			// resources; only Dark uses the fixed BG_Neutral_Secondary.
			return value != Theme.Dark
				? view.GetColorById(Resource.Color.surface_background)
				: BG_Neutral_Secondary;
		}
	}
}
