using Common.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// A view over a chart panel that draws the rendering models it is given when asked to.
    /// </summary>
    public interface IDrawingsView
    {
        void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels);

        void RequestRedraw();
    }
}
