using Common.Domain.Deals;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates the server's deals, looking up their symbols, or one deal whose symbol the caller
    /// already holds.
    /// </summary>
    public interface IProtoDealToDealTranslator : IAsyncMultiTranslator<ProtoDeal, IDeal>
    {
        IDeal ToDomain(ProtoDeal protoDeal, ISymbol symbolModel);
    }
}
