// Stand-in for the chart renderer: the sizes of the chart's marks on this device.
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public sealed class DroidChartDimensions : IChartDimensions
    {
        public static readonly DroidChartDimensions Instance = new DroidChartDimensions();
    }
}
