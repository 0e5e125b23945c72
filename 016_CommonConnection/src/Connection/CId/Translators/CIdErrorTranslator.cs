/*
 * Turns a server response into a domain error only when it is a ProtoErrorRes, taking its
 * description. Any other response, null included, gives false with a null error.
 */
using Common.Connection.Protobuf;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Connection.Connection.CId.Translators
{
    [Export(InstanceKind.Singleton, typeof(ICIdErrorTranslator))]
    public sealed class CIdErrorTranslator : ICIdErrorTranslator
    {
        public bool TryTranslate(object response, out Error error)
        {
            error = response is ProtoErrorRes errorResponse ? new Error(errorResponse.Description) : null;
            return error != null;
        }
    }
}
