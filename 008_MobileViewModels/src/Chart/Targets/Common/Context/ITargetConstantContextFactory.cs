/*
 * Declares a generic factory that turns any target into a constant context.
 */
namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
    public interface ITargetConstantContextFactory
    {
        ITargetConstantContext<TTarget> Create<TTarget>(TTarget target);
    }
}
