using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Symbol
{
    /// <summary>
    /// One per chart scope: the symbol that the chart was last opened for, by its name.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IThreadSafeChartSymbol), typeof(ThreadSafeChartSymbol))]
    public sealed class ThreadSafeChartSymbol : IThreadSafeChartSymbol
    {
        #region Fields

        private volatile string _name;

        #endregion

        #region Properties

        /// <summary>
        /// Set when the chart is opened for a symbol.
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        #endregion
    }
}
