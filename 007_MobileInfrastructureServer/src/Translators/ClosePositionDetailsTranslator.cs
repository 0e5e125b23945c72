using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The deal translators' closing details: the trading server sends none in this build.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IClosePositionDetailsTranslator))]
    public sealed class ClosePositionDetailsTranslator : IClosePositionDetailsTranslator
    {
    }
}
