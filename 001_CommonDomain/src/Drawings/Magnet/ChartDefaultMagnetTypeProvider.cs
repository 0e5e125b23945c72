/*
 * Container singleton holding one shared magnet type, None until set, which any holder can read
 * and change.
 */
using Core.Container.Attributes;

namespace Common.Domain.Drawings.Magnet
{
    [Export(InstanceKind.Singleton, typeof(IChartDefaultMagnetTypeProvider))]
    public sealed class ChartDefaultMagnetTypeProvider : IChartDefaultMagnetTypeProvider
    {
        public MagnetType MagnetType { get; set; } = MagnetType.None;
    }
}
