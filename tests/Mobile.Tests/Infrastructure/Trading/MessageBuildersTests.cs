/*
 * Checks the user-facing text the trade message builders produce from a command's error code and
 * changed fields. TestCommand's fixed values make every message about BUY 1k of EURUSD with ID 5.
 * The order-modified text comes from an internal extension method, reached here by reflection.
 */
using System.Reflection;
using Common.Domain.Trading;
using Common.Domain.Trading.Modify;
using Mobile.Infrastructure.Server.Trading.MessageBuilding;
using Xunit;

namespace Mobile.Tests.Infrastructure.Trading
{
    public class MessageBuildersTests
    {
        // Internal in the app, which calls it from the same assembly.
        private static readonly MethodInfo _modifyOrderMessage = typeof(MarketOrderCommandExtensions).Assembly
            .GetType("Mobile.Infrastructure.Server.Trading.MessageBuilding.ModifyOrderCommandExtensions").GetMethod("GetExecutedMessageEx");

        /// <summary>
        /// The method is static, so Invoke gets a null target and the command as its only argument.
        /// </summary>
        private static string OrderModified(ModifiedOrderFields fields) => (string) _modifyOrderMessage.Invoke(null, new object[] { new TestCommand(null, ModifiedFields: fields) });

        [Fact]
        public void ErrorTextFollowsTheErrorCode()
        {
            Assert.Equal("Your request to BUY 1k of EURUSD was not sent because of insufficient funds in your account",
                MarketOrderCommandExtensions.GetFormattedErrorMessage(new TestCommand(ErrorCode.NoMoney)));
            // For a pending order, this error code gets no text of its own, so the server's
            // message Rejected is shown.
            Assert.Equal("Your request to BUY LIMIT order for 1k of EURUSD failed with error: Rejected",
                PendingOrderCommandExtensions.GetFormattedErrorMessage(new TestCommand(ErrorCode.MaxExposureReached)));
            // A partial close is worded as closing 1k from position, with AbnormalVolume giving
            // its own reason.
            Assert.Equal("Your request to close 1k of EURUSD from position was not sent because the volume of the order was abnormal",
                new TestCommand(ErrorCode.AbnormalVolume, IsPartial: true).GetFormattedErrorMessage(true));
        }

        [Fact]
        public void CloseFallbackShowsTheServerErrorForPartialClosesAndTheDealingDeskOtherwise()
        {
            // With no error code, a partial close shows the server's message, while a full close
            // falls to the dealing-desk text.
            Assert.Equal("Your request to close 1k of EURUSD from position failed with error: Rejected",
                new TestCommand(null, IsPartial: true).GetFormattedErrorMessage(true));
            Assert.Equal("Your request to close position 1k of EURUSD was not filled because it is being reviewed by the dealing desk",
                new TestCommand(null).GetFormattedErrorMessage(true));
        }

        [Fact]
        public void ExecutedTextNamesTheChangedFields()
        {
            // Setting the first and third flags names stop loss and entry price. In the next line
            // the sixth flag is set as well, and the text names no fields.
            Assert.Equal("The stop loss and entry price of the order with ID 5 were successfully modified",
                OrderModified(new ModifiedOrderFields(true, false, true, false, false, false)));
            Assert.Equal("The order with ID 5 was successfully modified", OrderModified(new ModifiedOrderFields(true, false, false, false, false, true)));
            Assert.Equal("Your request to set stop loss and take profit for position with ID 5 was successfully placed",
                new TestCommand(null, IsStopLossChanged: true, IsTakeProfitChanged: true).GetExecutedMessageEx());
            // A trailing stop change is reported as setting stop loss.
            Assert.Equal("Your request to set stop loss for position with ID 5 was successfully placed",
                new TestCommand(null, IsTrailingStopLossChanged: true).GetExecutedMessageEx());
        }
    }
}
