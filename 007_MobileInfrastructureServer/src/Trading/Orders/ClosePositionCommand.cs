using Common.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A position's close sent, with what the server answered when it refused it.
    /// </summary>
    public sealed class ClosePositionCommand : TradeCommand, IClosePositionCommand
    {
        public ClosePositionCommand(string symbolName, decimal volume, bool isPartial)
        {
            SymbolName = symbolName;
            SubmittedSizeString = volume.ToString("0.##");
            IsPartial = isPartial;
        }

        #region Properties

        public bool IsPartial { get; }

        public string SubmittedSizeString { get; }

        public string SymbolName { get; }

        #endregion
    }
}
