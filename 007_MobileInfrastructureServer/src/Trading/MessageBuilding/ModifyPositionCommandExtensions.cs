/*
 * Builds the success and failure messages for a position modification from which of stop loss,
 * take profit and trailing stop loss changed, with each position template taking PositionId as
 * {0}.
 */
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Trading.MessageBuilding
{
    public static class ModifyPositionCommandExtensions
    {
        public static string GetExecutedMessageEx(this IModifyPositionCommand modifyPositionCommand)
        {
            // Checked first so that a change to both fields gets the combined text instead of the
            // stop-loss text below.
            if (modifyPositionCommand.IsStopLossChanged && modifyPositionCommand.IsTakeProfitChanged)
            {
                return string.Format( MobileStrings.Trading_YourRequestToSetStopLossAndTakeProfitForPositionWithId_0_WasSuccessfullyPlaced,
                    modifyPositionCommand.PositionId);
            }
            // A trailing stop loss change is reported with the stop-loss text, and a trailing
            // change made together with take profit also lands here rather than in the take-profit
            // branch.
            if (modifyPositionCommand.IsStopLossChanged || modifyPositionCommand.IsTrailingStopLossChanged)
            {
                return string.Format(MobileStrings.Trading_YourRequestToSetStopLossForPositionWithId_0_WasSuccessfullyPlaced, modifyPositionCommand.PositionId);
            }

            if (modifyPositionCommand.IsTakeProfitChanged)
            {
                return string.Format(MobileStrings.Trading_YourRequestToSetTakeProfitForPositionWithId_0_WasSuccessfullyPlaced, 
                    modifyPositionCommand.PositionId);
            }

            // Reached only when none of the three change flags is set.
            return string.Format(MobileStrings.Trading_ThePositionWithPID_0_WasSuccessfullyModified, 
                modifyPositionCommand.PositionId);
        }

        public static string GetErrorMessageEx(this IModifyPositionCommand modifyPositionCommand, bool isElronexBroker)
        {
            // IsTrailingStopLossChanged is not read in this method, so a change to the trailing
            // stop loss alone gets the nothing-to-change text.
            if (!modifyPositionCommand.IsTakeProfitChanged && !modifyPositionCommand.IsStopLossChanged)
            {
                // With no arguments, string.Format returns the template unchanged as long as it
                // contains no format braces; a brace would throw FormatException.
                return string.Format(MobileStrings.ModifyOrderCommand_NothingToChange);
            }
            // Takes priority over isElronexBroker, so the guaranteed stop loss text is shown to
            // every broker.
            if (modifyPositionCommand.ErrorCode == ErrorCode.EditForbiddenWithGuaranteedSL)
            {
                return MobileStrings.ModifyPositionCommandError_YourRequestToAmendProtectionFailedWithErrorNotAllowedToIncreaseRiskForPositionsWithGuaranteedStopLoss;
            }

            // Without isElronexBroker the server error message is shown. With it, only the field
            // that was not modified is named.
            if (!isElronexBroker)
            {
                return string.Format(MobileStrings.Trading_YourRequestToModifyPosition_0_FailedWithError_1_, modifyPositionCommand.PositionId, modifyPositionCommand.ServerErrorMessage);
            }

            // With the broker flag set and both fields changed, only the stop-loss text is
            // returned.
            if (modifyPositionCommand.IsStopLossChanged)
            {
                return string.Format(MobileStrings.Trading_TheStopLossOfThePositionWithID_0_WasNotModified, modifyPositionCommand.PositionId);
            }

            if (modifyPositionCommand.IsTakeProfitChanged)
            {
                return string.Format(MobileStrings.Trading_TheTakeProfitOfThePositionWithID_0_WasNotModified, modifyPositionCommand.PositionId);
            }
            
            return string.Format(MobileStrings.ModifyOrderCommand_NothingToChange);
        }
    }
}
