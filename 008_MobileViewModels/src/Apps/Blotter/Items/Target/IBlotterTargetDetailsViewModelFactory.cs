using Common.Domain.Context;
using Common.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// Makes the detail screen of a trading signal shown in the blotter.
    /// </summary>
    public interface IBlotterTargetDetailsViewModelFactory
    {
        /// <param name="symbolContext">Null when the signal's symbol is not traded on the account.</param>
        IViewModel Create(ISymbolContext symbolContext, ITargetConstantContext<ITradingCentralTarget> targetContext);
    }
}
