// Stand-in for the chart renderer: the canvas that the renderers draw on, in pixels.
namespace Mobile.Views.Canvas
{
    public interface IPixelCanvas
    {
    }
}
