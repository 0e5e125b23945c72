// Stand-in for the chart renderer: marks a selected drawing's points on the axes. Nothing is drawn.
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Canvas;

namespace Mobile.Views.Drawings
{
    public sealed class AxisAuraRenderer : IAxisAuraRenderer
    {
        public AxisAuraRenderer(IChartDimensions dimensions)
        {
        }

        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
        }
    }
}
