// Stand-in for the chart renderer: the crosshair over a drawing's point being moved. Nothing is drawn.
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings.DrawingCrosshair
{
    public sealed class DrawingCrosshairRenderer
    {
        public DrawingCrosshairRenderer(IChartDimensions dimensions)
        {
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
        }
    }
}
