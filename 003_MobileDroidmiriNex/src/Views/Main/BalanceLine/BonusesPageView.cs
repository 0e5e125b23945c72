/*
 * Shows four bonus figures (total, active, converted and ratio), each as a header text view paired
 * with a value text view. CreateBindings binds each value to the matching view-model property, and
 * Localize sets the headers from fixed MobileStrings entries. The two methods touch disjoint
 * views, so neither depends on the other having run.
 */
namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;
    using Common.Domain.Application.Configuration;
    using Common.Domain.Localization;
    using Common.Domain.Trading.Positions;
    using Core.Binding.BindingContext;

    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Apps.TradeApp.Bonuses;

    [Register("mirinex.BonusesPageView")]
    public class BonusesPageView : BindableView<BonusesPageView, IBonusesPageViewModel>
    {
        public BonusesPageView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.layout_bonuses_page;

        /// <summary>
        /// Values are bound as text only, with no sign-based coloring unlike the USD page, so
        /// whatever string the view model exposes is shown as is.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BonusesPageView, IBonusesPageViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(TotalBonusValue, vm => vm.TotalBonus)
                .BindText(ActiveBonusValue, vm => vm.ActiveBonus)
                .BindText(ConvertedValue, vm => vm.Converted)
                .BindText(RatioValue, vm => vm.Ratio);
        }

        protected override void Localize()
        {
            TotalBonusHeader.Text = MobileStrings.TotalBonus;
            ActiveBonusHeader.Text = MobileStrings.ActiveBonus;
            ConvertedHeader.Text = MobileStrings.Converted;
            RatioHeader.Text = MobileStrings.Ratio;
        }

        /// <summary>
        /// Each property calls FindViewById on every access and gets null if the inflated layout
        /// lacks the id, so layout_bonuses_page must define every header and value id used here.
        /// </summary>
        private TextView TotalBonusHeader => FindViewById<TextView>(Resource.Id.total_bonus_header);
        private TextView TotalBonusValue => FindViewById<TextView>(Resource.Id.total_bonus_value);

        private TextView ActiveBonusHeader => FindViewById<TextView>(Resource.Id.active_bonus_header);
        private TextView ActiveBonusValue => FindViewById<TextView>(Resource.Id.active_bonus_value);

        private TextView ConvertedHeader => FindViewById<TextView>(Resource.Id.converted_header);
        private TextView ConvertedValue => FindViewById<TextView>(Resource.Id.converted_value);

        private TextView RatioHeader => FindViewById<TextView>(Resource.Id.ratio_header);
        private TextView RatioValue => FindViewById<TextView>(Resource.Id.ratio_value);
    }
}
