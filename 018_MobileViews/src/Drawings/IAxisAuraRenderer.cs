// Stand-in for the chart renderer: draws the rendering models of the chart's drawings.
using System.Collections.Generic;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.Views.Drawings
{
    public interface IAxisAuraRenderer
    {
        void Render(IEnumerable<IRenderingModel> renderingModels, ref DrawingsRendererArgs args);
    }
}
