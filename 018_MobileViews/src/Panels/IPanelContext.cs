// Stand-in for the chart renderer: what a chart panel shows (its scales and bounds).
namespace Mobile.Views.Panels
{
    public interface IPanelContext
    {
    }
}
