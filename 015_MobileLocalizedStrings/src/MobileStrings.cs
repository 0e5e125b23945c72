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
        public static string AskReaches_0 => Get(nameof(AskReaches_0));
        public static string BidReaches_0 => Get(nameof(BidReaches_0));
        public static string Buy => Get(nameof(Buy));
        public static string ChartOption_InvertMainChartBackgroundColor => Get(nameof(ChartOption_InvertMainChartBackgroundColor));
        public static string ChartSettings => Get(nameof(ChartSettings));
        public static string Close => Get(nameof(Close));
        public static string Copy_TheAmountExceedsTheMaxAllowedValue => Get(nameof(Copy_TheAmountExceedsTheMaxAllowedValue));
        public static string CurrentAsk_0 => Get(nameof(CurrentAsk_0));
        public static string CurrentBid_0 => Get(nameof(CurrentBid_0));
        public static string DeleteAccount => Get(nameof(DeleteAccount));
        public static string Deposit => Get(nameof(Deposit));
        public static string Droid_AddOrRemoveSymbols => Get(nameof(Droid_AddOrRemoveSymbols));
        public static string EntryPrice => Get(nameof(EntryPrice));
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
        public static string LeaveTheHorizontalLine => Get(nameof(LeaveTheHorizontalLine));
        public static string Magnet => Get(nameof(Magnet));
        public static string ManageAccounts => Get(nameof(ManageAccounts));
        public static string ModifyOrderCommand_NothingToChange => Get(nameof(ModifyOrderCommand_NothingToChange));
        public static string ModifyPositionCommandError_YourRequestToAmendProtectionFailedWithErrorNotAllowedToIncreaseRiskForPositionsWithGuaranteedStopLoss => Get(nameof(ModifyPositionCommandError_YourRequestToAmendProtectionFailedWithErrorNotAllowedToIncreaseRiskForPositionsWithGuaranteedStopLoss));
        public static string NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_ => Get(nameof(NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_));
        public static string NotifyMeWhen => Get(nameof(NotifyMeWhen));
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
        public static string Sell => Get(nameof(Sell));
        public static string SixMonths => Get(nameof(SixMonths));
        public static string TargetTerm_LongTerm => Get(nameof(TargetTerm_LongTerm));
        public static string TargetTerm_MediumTerm => Get(nameof(TargetTerm_MediumTerm));
        public static string TargetTerm_ShortTerm => Get(nameof(TargetTerm_ShortTerm));
        public static string TheAmountMustBeEqualOrGreaterThan_0_ => Get(nameof(TheAmountMustBeEqualOrGreaterThan_0_));
        public static string TheAmountMustBeLessOrEqualThan_0_ => Get(nameof(TheAmountMustBeLessOrEqualThan_0_));
        public static string ThreeMonths => Get(nameof(ThreeMonths));
        public static string Tooltip => Get(nameof(Tooltip));
        public static string TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker => Get(nameof(TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker));
        public static string TradingCentral => Get(nameof(TradingCentral));
        public static string Trading_TheEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheEntryPriceOfTheOrderWithId_0_WasSuccessfullyModified => Get(nameof(Trading_TheEntryPriceOfTheOrderWithId_0_WasSuccessfullyModified));
        public static string Trading_TheExpirationDateOfTheOrderWithId_0_WasSuccessfullyModified => Get(nameof(Trading_TheExpirationDateOfTheOrderWithId_0_WasSuccessfullyModified));
        public static string Trading_TheOrderWithID_0_WasSuccessfullyModified => Get(nameof(Trading_TheOrderWithID_0_WasSuccessfullyModified));
        public static string Trading_ThePositionWithPID_0_WasSuccessfullyModified => Get(nameof(Trading_ThePositionWithPID_0_WasSuccessfullyModified));
        public static string Trading_TheStopLossAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossAndTakeProfitOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheStopLossAndTakeProfitOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheStopLossOfTheOrderWithId_0_WasSuccessfullyModified => Get(nameof(Trading_TheStopLossOfTheOrderWithId_0_WasSuccessfullyModified));
        public static string Trading_TheStopLossOfThePositionWithID_0_WasNotModified => Get(nameof(Trading_TheStopLossOfThePositionWithID_0_WasNotModified));
        public static string Trading_TheTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheTakeProfitAndEntryPriceAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheTakeProfitAndEntryPriceOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified => Get(nameof(Trading_TheTakeProfitAndExpirationDateOfTheOrderWithId_0_WereSuccessfullyModified));
        public static string Trading_TheTakeProfitOfTheOrderWithId_0_WasSuccessfullyModified => Get(nameof(Trading_TheTakeProfitOfTheOrderWithId_0_WasSuccessfullyModified));
        public static string Trading_TheTakeProfitOfThePositionWithID_0_WasNotModified => Get(nameof(Trading_TheTakeProfitOfThePositionWithID_0_WasNotModified));
        public static string Trading_YourOrderTo_0__1_of_2_WasNotFilledBecauseTheMaximumExposureForThisSymbolHasBeenReached => Get(nameof(Trading_YourOrderTo_0__1_of_2_WasNotFilledBecauseTheMaximumExposureForThisSymbolHasBeenReached));
        public static string Trading_YourRequestToClosePosition_0_Of_1_FailedWithError_2_ => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_FailedWithError_2_));
        public static string Trading_YourRequestToClosePosition_0_Of_1_FromPositionWasNotSentBecauseMarketsAreClosed => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_FromPositionWasNotSentBecauseMarketsAreClosed));
        public static string Trading_YourRequestToClosePosition_0_Of_1_WasNotFilledBecauseitBeingReviewedByTheDealingDesk => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_WasNotFilledBecauseitBeingReviewedByTheDealingDesk));
        public static string Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseMarketsAreClosed => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseMarketsAreClosed));
        public static string Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTheVolumeOfOrderWasAbnormal => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTheVolumeOfOrderWasAbnormal));
        public static string Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled));
        public static string Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseYouHaveSentTooManyRequests => Get(nameof(Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseYouHaveSentTooManyRequests));
        public static string Trading_YourRequestToClose_0_Of_1_FromPositionFailedWithError_2_ => Get(nameof(Trading_YourRequestToClose_0_Of_1_FromPositionFailedWithError_2_));
        public static string Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTheVolumeOfOrderWasAbnormal => Get(nameof(Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTheVolumeOfOrderWasAbnormal));
        public static string Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled => Get(nameof(Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled));
        public static string Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseYouHaveSentTooManyRequests => Get(nameof(Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseYouHaveSentTooManyRequests));
        public static string Trading_YourRequestToModifyPosition_0_FailedWithError_1_ => Get(nameof(Trading_YourRequestToModifyPosition_0_FailedWithError_1_));
        public static string Trading_YourRequestToSetStopLossAndTakeProfitForPositionWithId_0_WasSuccessfullyPlaced => Get(nameof(Trading_YourRequestToSetStopLossAndTakeProfitForPositionWithId_0_WasSuccessfullyPlaced));
        public static string Trading_YourRequestToSetStopLossForPositionWithId_0_WasSuccessfullyPlaced => Get(nameof(Trading_YourRequestToSetStopLossForPositionWithId_0_WasSuccessfullyPlaced));
        public static string Trading_YourRequestToSetTakeProfitForPositionWithId_0_WasSuccessfullyPlaced => Get(nameof(Trading_YourRequestToSetTakeProfitForPositionWithId_0_WasSuccessfullyPlaced));
        public static string Trading_YourRequestTo_0__1_Of_2_FailedWithError_3_ => Get(nameof(Trading_YourRequestTo_0__1_Of_2_FailedWithError_3_));
        public static string Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseMarketsAreClosed => Get(nameof(Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseMarketsAreClosed));
        public static string Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseOfInsufficientFundsInYourAccount => Get(nameof(Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseOfInsufficientFundsInYourAccount));
        public static string Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled => Get(nameof(Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled));
        public static string Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveSentTooManyRequests => Get(nameof(Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveSentTooManyRequests));
        public static string Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveToManyOpenPositionsAndOrders => Get(nameof(Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveToManyOpenPositionsAndOrders));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_FailedWithError => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_FailedWithError));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseMarketsAreClosed => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseMarketsAreClosed));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseOfInsufficientFundsInYourAccount => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseOfInsufficientFundsInYourAccount));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTheVolumeOfOrderWasAbnormal => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTheVolumeOfOrderWasAbnormal));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveSentTooManyRequests => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveSentTooManyRequests));
        public static string Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveTooManyOpenPositionsAndOrders => Get(nameof(Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveTooManyOpenPositionsAndOrders));
        public static string Trading_YourRequestTo_0__1_of_2_WasNotSentBecauseTheVolumeOfOrderWasAbnormal => Get(nameof(Trading_YourRequestTo_0__1_of_2_WasNotSentBecauseTheVolumeOfOrderWasAbnormal));
        public static string UsaResidentConfirmation_Confirm => Get(nameof(UsaResidentConfirmation_Confirm));
        public static string UsaResidentConfirmation_Message => Get(nameof(UsaResidentConfirmation_Message));
        public static string UsaResidentConfirmation_Title => Get(nameof(UsaResidentConfirmation_Title));
        public static string _0_WasCopiedToClipboard => Get(nameof(_0_WasCopiedToClipboard));

        private static string Get(string key)
        {
            return _resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
