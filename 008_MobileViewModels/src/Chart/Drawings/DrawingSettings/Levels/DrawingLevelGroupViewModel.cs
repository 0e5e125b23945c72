/*
 * Holds only a fixed header text for a group of levels, set once at construction.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public sealed class DrawingLevelGroupViewModel : ViewModel, IDrawingLevelGroupViewModel
    {
        public DrawingLevelGroupViewModel(string header)
        {
            Header = header;
        }

        public string Header { get; }
    }
}
