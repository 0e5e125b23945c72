/*
 * Binds one row of the trading-notification list to an IAggregatedTradingNotificationViewModel.
 * The row shows either a summary of several notifications, with counts of filled orders and of
 * errors, or only the caption and description of the first notification. HasMultipleNotifications
 * decides which of the two is shown. Text colors follow the view model's Theme, and tapping the
 * row runs its CloseCommand.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application.Themes;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public sealed class AggregatedTradingNotificationsRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>
    {
        public AggregatedTradingNotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

        /// <summary>
        /// Static, so the layout id can be read without a holder instance.
        /// </summary>
        public static int LayoutId => Resource.Layout.trading_notification_item_layout;

		/// <summary>
		/// Each of these view properties calls FindViewById on every access, so no view reference
		/// is held between calls.
		/// </summary>
		private LinearLayout OrdersView => this.FindViewById<LinearLayout>(Resource.Id.orders_layout);
		
		private TextView OrdersTextView => this.FindViewById<TextView>(Resource.Id.orders_text_view);

		private LinearLayout ErrorsView => this.FindViewById<LinearLayout>(Resource.Id.errors_layout);
		
		private TextView ErrorsTextView => this.FindViewById<TextView>(Resource.Id.errors_text_view);

		private View SingleNotificationLayout => this.FindViewById<View>(Resource.Id.single_notification_content);
		
		private TextView DescriptionTextView => this.FindViewById<TextView>(Resource.Id.notification_description);

		private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.notification_title);
		
		private LinearLayout AggregatedNotificationsLayout => this.FindViewById<LinearLayout>(Resource.Id.trading_errors_layout);
		
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedTradingNotificationViewModel>,IAggregatedTradingNotificationViewModel> bindingSet)
	    {
            // The two counts become text through StringFormatConverter, with a localized format
            // string as the parameter. Each count's container is visible only while its Has flag
            // is true and Gone otherwise. The aggregated and single layouts are bound to the same
            // HasMultipleNotifications flag, one of them inverted, so one shows while the other
            // hides.
            bindingSet.BindVisibility(OrdersView, vm => vm.HasSucceededOrders, TrueToVisibleFalseToGoneConverter.Instance)
                .BindText(OrdersTextView, vm => vm.SucceededOrdersCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_OrdersFilled)
                .BindVisibility(ErrorsView, vm => vm.HasErrors, TrueToVisibleFalseToGoneConverter.Instance)
                .BindText(ErrorsTextView, vm => vm.ErrorsCount, StringFormatConverter.Instance, MobileStrings.TradingNotification_Errors)
                .BindClickAndEnability(ItemView, vm => vm.CloseCommand)
                .BindVisibility(AggregatedNotificationsLayout, vm => vm.HasMultipleNotifications)
                .BindInvertedVisibility(SingleNotificationLayout, vm => vm.HasMultipleNotifications)
                .BindText(TitleTextView, vm => vm.FirstNotification.Caption)
                .BindText(DescriptionTextView, vm => vm.FirstNotification.Description);

            // These colors are set again on every Theme change. The title gets the primary
            // foreground color; the order count, error count and description get the secondary
            // one.
            bindingSet.BindOneWay(
	                OrdersTextView, (v, value) => v.SetTextColor(value.ToFG_SecondaryColor()),
	                vm => vm.Theme)
                .BindOneWay(
	                ErrorsTextView, (v, value) => v.SetTextColor(value.ToFG_SecondaryColor()),
	                vm => vm.Theme)
                .BindOneWay(
	                DescriptionTextView, (v, value) => v.SetTextColor(value.ToFG_SecondaryColor()),
	                vm => vm.Theme)
                .BindOneWay(
	                TitleTextView, (v, value) => v.SetTextColor(value.ToFG_PrimaryColor()), vm => vm.Theme);
	    }
    }
}
