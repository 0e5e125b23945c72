/*
 * Builds the user-facing error text for a failed close-position command from localized templates.
 * Whether the close is partial picks the template table, and a known error code picks a specific
 * template filled with the submitted size and the symbol name. Other codes fall back to texts that
 * embed the server's own error message, except that a full close with the broker flag set gets the
 * dealing-desk text, which leaves that message out.
 */
using System.Collections.Generic;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading.MessageBuilding
{
    public static class ClosePositionCommandExtensions
    {
        /// <summary>
        /// Full-close templates, each filled with {0} the submitted size and {1} the symbol name;
        /// the AccountDisabled entry uses the same shared text as the other message tables in this
        /// folder.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _closePositionCommandMessages =
            new Dictionary<ErrorCode, string>
            {
                {
                    ErrorCode.AbnormalVolume,
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTheVolumeOfOrderWasAbnormal
                },
                {
                    ErrorCode.MarketsAreClosed,
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseMarketsAreClosed
                },
                {
                    ErrorCode.TradingDisabled,
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled
                },
                {
                    ErrorCode.AccountDisabled, MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker
                },
                {
                    ErrorCode.ToManyRequests,
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotSentBecauseYouHaveSentTooManyRequests
                }
            };

        /// <summary>
        /// Partial-close counterparts of the table above with the same five keys, so the set of
        /// codes that get a specific message does not depend on IsPartial.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> _partialClosePositionCommandMessages =
            new Dictionary<ErrorCode, string>
            {
                {
                    ErrorCode.AbnormalVolume,
                    MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTheVolumeOfOrderWasAbnormal
                },
                {
                    ErrorCode.MarketsAreClosed,
                    MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_FromPositionWasNotSentBecauseMarketsAreClosed
                },
                {
                    ErrorCode.TradingDisabled,
                    MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseTradingForThisCurrencyPairIsCurrentlyDisabled
                },
                {
                    ErrorCode.AccountDisabled, MobileStrings.TradeOrderCommandExtensions_TradingForThisAccountHasBeenDisabledPleaseContactYourBroker
                },
                {
                    ErrorCode.ToManyRequests,
                    MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionWasNotSentBecauseYouHaveSentTooManyRequests
                }
            };

        /// <summary>
        /// Lookup order: a mapped error code, then the partial-close fallback, then the
        /// dealing-desk text when isElronexBroker is set, then the generic full-close text.
        /// </summary>
        public static string GetFormattedErrorMessage(this IClosePositionCommand command, bool isElronexBroker)
        {
            // SubmittedSizeString arrives as text, so the templates do no number formatting of
            // their own.
            var volume = command.SubmittedSizeString;
            var messages = command.IsPartial
                ? _partialClosePositionCommandMessages
                : _closePositionCommandMessages;

            string errorMessageTemplate;
            // A null ErrorCode skips the table and goes to the fallbacks. Example: a partial close
            // with MarketsAreClosed gets the partial markets-closed text, while a partial close
            // with NoMoney, which neither table holds, gets the partial failed-with-error text
            // that carries ServerErrorMessage as {2}.
            if (command.ErrorCode != null && messages.TryGetValue(command.ErrorCode.Value, out errorMessageTemplate))
            {
                return string.Format(errorMessageTemplate, volume, command.SymbolName);
            }

            if (command.IsPartial)
            {
                // Partial closes always show the server error text, whatever isElronexBroker is.
                return string.Format(MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionFailedWithError_2_, volume, command.SymbolName, command.ServerErrorMessage);
            }

            if (isElronexBroker)
            {
                // Only the size and symbol are passed, so ServerErrorMessage does not appear in
                // this case.
                return string.Format(MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasNotFilledBecauseitBeingReviewedByTheDealingDesk, volume, command.SymbolName);
            }

            return string.Format(MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_FailedWithError_2_, volume, command.SymbolName, command.ServerErrorMessage);
        }
    }
}
