using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The deal translators' channel: the trading server sends none in this build.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProtoAdditionalChannelTranslator))]
    public sealed class ProtoAdditionalChannelTranslator : IProtoAdditionalChannelTranslator
    {
    }
}
