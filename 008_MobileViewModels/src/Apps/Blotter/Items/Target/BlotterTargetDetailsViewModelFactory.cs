/*
 * Builds the details view for a blotter target by passing the title and summary of the target's
 * story to a new TargetDetailsViewModel, so each call returns a new view model.
 */
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    [Export(typeof(IBlotterTargetDetailsViewModelFactory))]
    public sealed class BlotterTargetDetailsViewModelFactory : IBlotterTargetDetailsViewModelFactory
    {
        public IViewModel Create(ISymbolContext symbolContext, ITargetConstantContext<ITradingCentralTarget> targetContext)
        {
            return new TargetDetailsViewModel(targetContext.Value.Story.Title, targetContext.Value.Story.Summary);
        }
    }
}
