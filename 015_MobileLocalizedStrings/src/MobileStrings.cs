using System.Globalization;
using System.Resources;

namespace Mobile.LocalizedStrings
{
    /// <summary>
    /// The app's texts, from MobileStrings.resx, in the current UI culture.
    /// </summary>
    public static class MobileStrings
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager("Mobile.LocalizedStrings.MobileStrings", typeof(MobileStrings).Assembly);

        public static string All => Get(nameof(All));
        public static string AllPeriod => Get(nameof(AllPeriod));
        public static string ChartOption_InvertMainChartBackgroundColor => Get(nameof(ChartOption_InvertMainChartBackgroundColor));
        public static string Copy_TheAmountExceedsTheMaxAllowedValue => Get(nameof(Copy_TheAmountExceedsTheMaxAllowedValue));
        public static string DeleteAccount => Get(nameof(DeleteAccount));
        public static string Deposit => Get(nameof(Deposit));
        public static string Error => Get(nameof(Error));
        public static string FundsManagement_Withdrawal_ErrorDescription_0 => Get(nameof(FundsManagement_Withdrawal_ErrorDescription_0));
        public static string FundsManagement_Withdrawal_SuccessDescription => Get(nameof(FundsManagement_Withdrawal_SuccessDescription));
        public static string FundsManagement_Withdrawal_SuccessTitle => Get(nameof(FundsManagement_Withdrawal_SuccessTitle));
        public static string Last180DaysPeriod => Get(nameof(Last180DaysPeriod));
        public static string Last30DaysPeriod => Get(nameof(Last30DaysPeriod));
        public static string Last365DaysPeriod => Get(nameof(Last365DaysPeriod));
        public static string Last7DaysPeriod => Get(nameof(Last7DaysPeriod));
        public static string Last90DaysPeriod => Get(nameof(Last90DaysPeriod));
        public static string LastDayPeriod => Get(nameof(LastDayPeriod));
        public static string ManageAccounts => Get(nameof(ManageAccounts));
        public static string NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_ => Get(nameof(NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_));
        public static string OK => Get(nameof(OK));
        public static string OneDay => Get(nameof(OneDay));
        public static string OneMonth => Get(nameof(OneMonth));
        public static string OneWeek => Get(nameof(OneWeek));
        public static string OneYear => Get(nameof(OneYear));
        public static string Period_1D => Get(nameof(Period_1D));
        public static string Period_1M => Get(nameof(Period_1M));
        public static string Period_1W => Get(nameof(Period_1W));
        public static string Period_1Y => Get(nameof(Period_1Y));
        public static string Period_3M => Get(nameof(Period_3M));
        public static string Period_6M => Get(nameof(Period_6M));
        public static string PositionImpact_Close => Get(nameof(PositionImpact_Close));
        public static string PositionImpact_Increase => Get(nameof(PositionImpact_Increase));
        public static string PositionImpact_Open => Get(nameof(PositionImpact_Open));
        public static string PositionImpact_PartialClose => Get(nameof(PositionImpact_PartialClose));
        public static string PositionImpact_Reverse => Get(nameof(PositionImpact_Reverse));
        public static string SixMonths => Get(nameof(SixMonths));
        public static string TargetTerm_LongTerm => Get(nameof(TargetTerm_LongTerm));
        public static string TargetTerm_MediumTerm => Get(nameof(TargetTerm_MediumTerm));
        public static string TargetTerm_ShortTerm => Get(nameof(TargetTerm_ShortTerm));
        public static string TheAmountMustBeEqualOrGreaterThan_0_ => Get(nameof(TheAmountMustBeEqualOrGreaterThan_0_));
        public static string TheAmountMustBeLessOrEqualThan_0_ => Get(nameof(TheAmountMustBeLessOrEqualThan_0_));
        public static string ThreeMonths => Get(nameof(ThreeMonths));
        public static string TradingCentral => Get(nameof(TradingCentral));

        private static string Get(string key)
        {
            return _resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
