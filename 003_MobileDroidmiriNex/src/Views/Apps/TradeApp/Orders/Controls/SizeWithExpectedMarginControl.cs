/*
 * Android view that stacks a size editor with a header, a volume line and an expected-margin line,
 * all fed from one view model. CreateBindings hands the nested SizeControlWithHeader its own part
 * of that view model as data context and binds the text and the visibility of each line to
 * separate properties. Prebind sets only the nested control's data context before the bindings
 * apply.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("mirinex.SizeWithExpectedMarginControl")]
    public class SizeWithExpectedMarginControl : BindableView<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel>
    {
        #region Child views

        private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.volumeTextView)!;
        private TextView ExpectedMarginTextView => FindViewById<TextView>(Resource.Id.expectedMarginCurrencyTextView)!;
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader)!;

        #endregion

        // Constructors must be defined for section AXML Resource Wiring and for section XML Layout Constructors
        public SizeWithExpectedMarginControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_size_with_expected_margin_control;

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The margin text reads .Value of the trade-side-aware description, while its
            // visibility comes from the separate IsExpectedMarginVisible flag, so the text and
            // whether it is shown change independently.
            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription)
                .BindText(ExpectedMarginTextView, vm => vm.TradeSideAwareExpectedMarginDescription.Value!)
                .BindVisibility(ExpectedMarginTextView, vm => vm.IsExpectedMarginVisible);
            // Volume follows the same pattern, with its text from Volume.Value and its visibility
            // from IsVolumeVisible.
            bindingSet.BindText(VolumeTextView, vm => vm.Volume.Value!).BindVisibility(VolumeTextView, vm => vm.IsVolumeVisible);
        }

        public override BindMode Prebind(ISizeWithExpectedMarginViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Only the nested control gets an early value here; the volume and margin texts get
            // their values only from the bindings.
            SizeControlWithHeader.DataContext = viewModel.SizeViewModelWithDescription;

            return BindMode.Lazy;
        }
    }
}
