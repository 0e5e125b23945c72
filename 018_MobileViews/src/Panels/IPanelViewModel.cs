// Stand-in for the chart renderer: a chart panel, whose sub views draw over it.
namespace Mobile.Views.Panels
{
    public interface IPanelViewModel
    {
        IPanelContext PanelContext { get; }

        /// <summary>
        /// Whether the panel is scrolling on after a fling.
        /// </summary>
        bool IsInFlingMode { get; }
    }
}
