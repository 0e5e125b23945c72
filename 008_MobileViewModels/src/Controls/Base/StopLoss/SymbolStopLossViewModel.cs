using System;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>
    /// The stop loss of an order: below the entry price of a buy order, above that of a sell order.
    /// </summary>
    public sealed class SymbolStopLossViewModel : ProtectionViewModel, ISymbolStopLossViewModel
    {
        public SymbolStopLossViewModel(Func<decimal> entryPrice, bool isBuy) : base(entryPrice, !isBuy)
        {
        }
    }
}
