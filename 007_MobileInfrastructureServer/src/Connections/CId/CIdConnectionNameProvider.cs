/*
 * Always returns the fixed connection name "CId", the same text on every call.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    [Export(InstanceKind.Singleton, typeof(ICIdConnectionNameProvider))]
    public sealed class CIdConnectionNameProvider : ICIdConnectionNameProvider
    {
        public string GetName()
        {
            return "CId";
        }
    }
}
