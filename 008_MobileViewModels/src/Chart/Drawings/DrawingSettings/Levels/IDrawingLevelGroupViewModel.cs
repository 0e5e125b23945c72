using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// The header of a group of levels in the levels list.
    /// </summary>
    public interface IDrawingLevelGroupViewModel : IViewModel
    {
        string Header { get; }
    }
}
