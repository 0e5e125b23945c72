using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// The form that opens a trade on a trading signal's levels.
    /// </summary>
    public interface ITargetTradeViewModel : IViewModel, IDisposable
    {
        /// <summary>
        /// Starts following prices and levels; the owner calls it once.
        /// </summary>
        void Activate();
    }
}
