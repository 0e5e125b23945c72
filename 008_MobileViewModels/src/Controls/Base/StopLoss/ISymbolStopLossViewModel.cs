namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>
    /// The stop loss of an order on a symbol.
    /// </summary>
    public interface ISymbolStopLossViewModel : IProtectionViewModel
    {
    }
}
