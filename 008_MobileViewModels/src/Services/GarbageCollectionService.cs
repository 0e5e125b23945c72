/*
 * Singleton that forwards to the runtime's garbage collector, letting callers force a full
 * collection and block until pending finalizers have run.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
    [Export(InstanceKind.Singleton, typeof(IGarbageCollectionService))]
    public sealed class GarbageCollectionService : IGarbageCollectionService
    {
        public void CollectGarbage()
        {
            GC.Collect();
        }

        public void WaitForPendingFinalizers()
        {
            GC.WaitForPendingFinalizers();
        }
    }
}
