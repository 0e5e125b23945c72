/*
 * Full-screen fragment for changing a pending order. It inflates its layout, binds each child
 * control to the matching part of ModifyPendingOrderViewModel, and sets fixed button and title
 * texts in Localize. The size, take-profit, stop-loss, entry-price and expiry controls each
 * receive their slice of the view model as data context, and the cancel and modify buttons run the
 * view model's commands. One progress flag switches the screen between a small progress bar and
 * all other content.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Application = Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify
{
    public class ModifyPendingOrderView : BaseFullScreenFragment<ModifyPendingOrderViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_modify_pending_order;

        #region Bindings

        /// <summary>
        /// Every lookup goes through View!, so these properties work only once the fragment's view
        /// exists, and reading one earlier throws a NullReferenceException. Each access also
        /// searches the view tree again.
        /// </summary>
        private IncrementableNumericControl LimitRangeNumericControl => View!.FindViewById<IncrementableNumericControl>(Resource.Id.limitRangeNumericControl)!;
        private LinearLayout LimitRangeView => View!.FindViewById<LinearLayout>(Resource.Id.limitRangeView)!;
        private TextView ChangeHighLowTextView => View!.FindViewById<TextView>(Resource.Id.changeHighLowTextView)!;
        private TextView AskTextView => View!.FindViewById<TextView>(Resource.Id.askTextView)!;
        private TextView BidTextView => View!.FindViewById<TextView>(Resource.Id.bidTextView)!;
        private PendingOrderExpiryControl PendingOrderExpiryControl => View!.FindViewById<PendingOrderExpiryControl>(Resource.Id.pendingOrderExpiryView)!;
        private PendingOrderStopLossControl PendingOrderStopLossControl => View!.FindViewById<PendingOrderStopLossControl>(Resource.Id.pendingOrderStopLossView)!;
        private TextView PendingOrderDescription => View!.FindViewById<TextView>(Resource.Id.pendingOrderDescription)!;
        private SizeControlWithHeader SizeControlWithHeader => View!.FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader)!;
        private PendingOrderTakeProfitControl PendingOrderTakeProfitControl => View!.FindViewById<PendingOrderTakeProfitControl>(Resource.Id.pendingOrderTakeProfitView)!;
        private EntryPriceControl EntryPriceControl => View!.FindViewById<EntryPriceControl>(Resource.Id.entryPriceView)!;
        private Button CancelButton => View!.FindViewById<Button>(Resource.Id.cancelButton)!;
        private Button ModifyButton => View!.FindViewById<Button>(Resource.Id.modifyButton)!;
        private TextView LimitRangeTitleTextView => View!.FindViewById<TextView>(Resource.Id.limitRangeTitleTextView)!;
        private TextView LimitRangePipsTextView => View!.FindViewById<TextView>(Resource.Id.limitRangePipsTextView)!;
        private SmallProgressBar SmallProgressBar => View!.FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar)!;
        private LinearLayout AllOtherContentExceptProgressBar => View!.FindViewById<LinearLayout>(Resource.Id.allOtherContentExceptProgressBarView)!;

        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPendingOrderViewModel>, ModifyPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindClickAndEnability(CancelButton, model => model.CancelCommand)
                .BindClickAndEnability(ModifyButton, model => model.ModifyCommand)
                .BindText(BidTextView, vm => vm.SymbolQuotesViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0)
                .BindText(AskTextView, vm => vm.SymbolQuotesViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value!)
                .BindVisibility(LimitRangeView, vm => vm.HasLimitRange)
                .BindText(PendingOrderDescription, model => model.OrderDescription)
                .BindDataContext(SizeControlWithHeader, model => model.SizeViewModelWithDescription)
                .BindDataContext(PendingOrderTakeProfitControl, model => model.TakeProfitViewModel)
                .BindDataContext(PendingOrderStopLossControl, model => model.StopLossViewModel)
                .BindDataContext(EntryPriceControl, model => model.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, model => model.ExpiryViewModel)
                .BindProperty(EntryPriceControl, "ShowTriggerSide", model => model.IsStopOrStopLimitOrder)
                .BindWithValidation(LimitRangeNumericControl, vm => vm.LimitRange)
                .BindVisibility(SmallProgressBar, vm => vm.IsNeedToShowProgressBar)
                .BindInvertedVisibility(AllOtherContentExceptProgressBar, vm => vm.IsNeedToShowProgressBar);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Localize sets only the fixed texts; everything that changes with the order comes
            // from the bindings in CreateBindings.
            CancelButton.Text = MobileStrings.CancelOrder;
            ModifyButton.Text = MobileStrings.Modify;
            LimitRangeTitleTextView.Text = MobileStrings.LimitRange;
            // The pips label does not come from MobileStrings. Each call to Localize resolves the
            // string provider from the root resolver and uses its PipsInPlural as it is.
            LimitRangePipsTextView.Text = Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }
    }
}
