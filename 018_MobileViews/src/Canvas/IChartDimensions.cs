// Stand-in for the chart renderer: the sizes of the chart's marks on the device.
namespace Mobile.Views.Canvas
{
    public interface IChartDimensions
    {
    }
}
