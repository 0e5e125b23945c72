// Stand-in for the chart renderer: what a renderer draws with. Nothing is drawn.
using Mobile.ViewModels.Chart.Colors;
using Mobile.Views.Canvas;
using Mobile.Views.Panels;

namespace Mobile.Views.Drawings
{
    public readonly struct DrawingsRendererArgs
    {
        public DrawingsRendererArgs(IPanelContext panelContext, IChartColorConfiguration colors, IPixelCanvas pixelCanvas, Android.Graphics.Canvas canvas)
        {
        }
    }
}
