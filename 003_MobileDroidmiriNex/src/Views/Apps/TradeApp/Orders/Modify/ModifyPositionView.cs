/*
 * Full-screen fragment for modifying a position. It binds the position's description, live bid and
 * ask quotes, the stop-loss and take-profit controls and a modify button to the view model. The
 * two protection controls receive their own child view models as data context and bind themselves.
 * The button caption is set through localization and is not bound.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Orders.Modify.Position;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Full-screen fragment for changing the protections of an open position.
    /// </summary>
    public class ModifyPositionView : BaseFullScreenFragment<ModifyPositionViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_modify_position;

        #region Bindings

        /// <summary>
        /// The null-forgiving operators only silence warnings. Before the view exists, or if an id
        /// is missing, these still fail at runtime, so they are only used while binding and
        /// localizing.
        /// </summary>
        private TextView PositionDescription => View!.FindViewById<TextView>(Resource.Id.positionDescription)!;
        private TextView BidTextView => View!.FindViewById<TextView>(Resource.Id.bidTextView)!;
        private TextView AskTextView => View!.FindViewById<TextView>(Resource.Id.askTextView)!;
        private SymbolStopLossControl StopLossControl => View!.FindViewById<SymbolStopLossControl>(Resource.Id.stopLossView)!;
        private TakeProfitControl TakeProfitControl => View!.FindViewById<TakeProfitControl>(Resource.Id.takeProfitView)!;
        private Button ModifyButton => View!.FindViewById<Button>(Resource.Id.modifyButton)!;

        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPositionViewModel>, ModifyPositionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The modify button runs the command and is enabled only when the command can run.
            bindingSet
                .BindClickAndEnability(ModifyButton, model => model.ModifyCommand)
                .BindText(BidTextView, vm => vm.SymbolQuotesViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0)
                .BindText(AskTextView, vm => vm.SymbolQuotesViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0)
                .BindText(PositionDescription, model => model.PositionDescription)
                .BindDataContext(StopLossControl, model => model.StopLossViewModel)
                .BindDataContext(TakeProfitControl, model => model.TakeProfitViewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            ModifyButton.Text = MobileStrings.Modify;
        }
    }
}
