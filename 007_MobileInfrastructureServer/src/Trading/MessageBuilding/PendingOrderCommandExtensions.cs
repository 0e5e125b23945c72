/*
 * Produces the error text for a failed pending-order command. A known code selects a template
 * filled with {0} the upper-cased trade side, {1} the upper-cased order type, {2} the quantity or
 * volume and {3} the symbol. A null or unmapped code uses a generic template that adds the server
 * error message as {4}.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading.MessageBuilding
{
    public static class PendingOrderCommandExtensions
    {
        /// <summary>
        /// Seven codes are mapped; unlike the market-order table, MaxExposureReached is absent, so
        /// that code falls back to the generic text with the server message.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _pendingOrderCommandMessages =
            new Dictionary<ErrorCode, string>
            {
                {
                    ErrorCode.AbnormalVolume,
                    MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTheVolumeOfOrderWasAbnormal
                },
                {
                    ErrorCode.MarketsAreClosed,
                    MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseMarketsAreClosed
                },
                {
                    ErrorCode.TradingDisabled,
                    MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled
                },
                {
                    ErrorCode.AccountDisabled, MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker
                },
                {
                    ErrorCode.NoMoney,
                    MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseOfInsufficientFundsInYourAccount
                },
                {ErrorCode.ToManyRequests, MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveSentTooManyRequests},
                {
                    ErrorCode.TooManyPositions,
                    MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_WasNotSentBecauseYouHaveTooManyOpenPositionsAndOrders
                }
            };
        public static string GetFormattedErrorMessage(this ICreatePendingOrderCommand command)
        {
            string errorMessageTemplate;
            if (command.ErrorCode != null && _pendingOrderCommandMessages.TryGetValue(command.ErrorCode.Value, out errorMessageTemplate))
            {
                // Example: a side named Sell and an order type named Limit appear as SELL and
                // LIMIT in {0} and {1}.
                return string.Format(errorMessageTemplate, 
                    command.TradeSide.ToString().ToUpper(), 
                    command.OrderType.ToString().ToUpper(), 
                    command.QuantityOrVolumeString, 
                    command.SymbolName);
            }

            return string.Format(
                MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_FailedWithError, 
                command.TradeSide.ToString().ToUpper(), 
                command.OrderType.ToString().ToUpper(), 
                command.QuantityOrVolumeString, 
                command.SymbolName, 
                command.ServerErrorMessage);
        }
    }
}
