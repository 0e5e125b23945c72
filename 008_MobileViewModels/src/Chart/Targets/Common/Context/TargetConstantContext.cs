namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
    /// <summary>
    /// Holds the target only, so disposing it releases nothing.
    /// </summary>
    public sealed class TargetConstantContext<TTarget> : ITargetConstantContext<TTarget>
    {
        public TargetConstantContext(TTarget value)
        {
            Value = value;
        }

        public TTarget Value { get; }

        public void Dispose()
        {
        }
    }
}
