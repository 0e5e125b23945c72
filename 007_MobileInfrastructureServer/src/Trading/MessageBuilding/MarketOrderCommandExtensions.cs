/*
 * Turns a failed market-order command into localized error text. A known error code maps to a
 * template filled with the upper-cased trade side, the quantity or volume string and the symbol
 * name. A null or unmapped code uses a generic template that also shows the server's error
 * message.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading.MessageBuilding
{
    public static class MarketOrderCommandExtensions
    {
        /// <summary>
        /// Eight codes have specific templates, each filled with {0} side, {1} volume and {2}
        /// symbol; the MaxExposureReached text reports the order as not filled rather than not
        /// sent.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _marketOrderCommandMessages =
            new Dictionary<ErrorCode, string>
            {
                {
                    ErrorCode.NoMoney,
                    MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseOfInsufficientFundsInYourAccount
                },
                {
                    ErrorCode.AbnormalVolume,
                    MobileStrings.Trading_YourRequestTo_0__1_of_2_WasNotSentBecauseTheVolumeOfOrderWasAbnormal
                },
                {
                    ErrorCode.MarketsAreClosed,
                    MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseMarketsAreClosed
                },
                {
                    ErrorCode.TradingDisabled,
                    MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled
                },
                {
                    ErrorCode.AccountDisabled, MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker
                },
                {
                    ErrorCode.ToManyRequests,
                    MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveSentTooManyRequests
                },
                {
                    ErrorCode.TooManyPositions,
                    MobileStrings.Trading_YourRequestTo_0__1_Of_2_WasNotSentBecauseYouHaveToManyOpenPositionsAndOrders
                },
                {
                    ErrorCode.MaxExposureReached,
                    MobileStrings.Trading_YourOrderTo_0__1_of_2_WasNotFilledBecauseTheMaximumExposureForThisSymbolHasBeenReached
                },
            };

        public static string GetFormattedErrorMessage(this IMarketCommand command)
        {
            // The enum member name is upper-cased, so a side named Buy appears as BUY in the
            // message.
            var commandType = command.TradeSide.ToString().ToUpper();
            var volumeString = command.QuantityOrVolumeString;

            string errorMessageTemplate;
            if (command.ErrorCode != null && _marketOrderCommandMessages.TryGetValue(command.ErrorCode.Value, out errorMessageTemplate))
            {
                return string.Format(errorMessageTemplate, commandType, volumeString, command.SymbolName);
            }

            // Fallback for a null or unmapped code; {3} carries ServerErrorMessage as the server
            // sent it.
            return string.Format(
                MobileStrings.Trading_YourRequestTo_0__1_Of_2_FailedWithError_3_,
                commandType,
                volumeString,
                command.SymbolName,
                command.ServerErrorMessage);
        }
    }
}
