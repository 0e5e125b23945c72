/*
 * Wraps the given target in a new TargetConstantContext on every call; the factory itself holds no
 * state.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
    [Export(typeof(ITargetConstantContextFactory))]
    public sealed class TargetConstantContextFactory : ITargetConstantContextFactory
    {
        public ITargetConstantContext<TTarget> Create<TTarget>(TTarget target)
        {
            return new TargetConstantContext<TTarget>(target);
        }
    }
}
