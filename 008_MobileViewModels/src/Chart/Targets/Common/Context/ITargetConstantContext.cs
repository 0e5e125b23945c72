using System;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
    /// <summary>
    /// The trading signal a screen works with, which does not change while the screen is open.
    /// </summary>
    public interface ITargetConstantContext<out TTarget> : IDisposable
    {
        TTarget Value { get; }
    }
}
