using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// The full-screen list of a drawing's levels: group headers, each followed by its levels.
    /// </summary>
    public interface IDrawingLevelsListViewModel : IViewModel
    {
        IExpandableCollectionAdapter Levels { get; }
    }
}
