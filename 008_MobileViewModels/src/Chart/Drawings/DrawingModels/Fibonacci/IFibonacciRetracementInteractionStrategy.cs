/*
 * Binds the general interaction strategy to the Fibonacci retracement's rendering model and
 * drawing types, adding no members.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    public interface IFibonacciRetracementInteractionStrategy
        : IRenderingModelInteractionStrategy<IFibonacciRetracementRenderingModel, IUIThreadFibonacciRetracement>
    {
    }
}
