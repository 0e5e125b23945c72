/*
 * Stateless singleton; each CreateManualResetEvent returns a new unsignalled event that the caller
 * must dispose.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Threading
{
    [Export(InstanceKind.Singleton, typeof(ISynchronizationEventFactory))]
    public sealed class SynchronizationEventFactory : ISynchronizationEventFactory
    {
        public ISynchronizationEvent CreateManualResetEvent()
        {
            return new ManualResetSynchronizationEvent();
        }
    }
}
