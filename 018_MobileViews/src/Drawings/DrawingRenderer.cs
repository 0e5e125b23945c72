// Stand-in for the chart renderer: draws the chart's drawings. Nothing is drawn.
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.Views.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IDrawingRenderer))]
    public sealed class DrawingRenderer : IDrawingRenderer
    {
        public void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args)
        {
        }
    }
}
