/*
 * Container singleton that creates a new guarded operation on every call, so each returned
 * operation has its own busy flag.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Singleton, typeof(IBusyAsyncOperationWithParameterFactory))]
    public sealed class BusyAsyncOperationWithParameterFactory : IBusyAsyncOperationWithParameterFactory
    {
        public IBusyAsyncOperationWithParameter<T> Create<T>(Func<T, Task> operation)
        {
            return new BusyAsyncOperationWithParameter<T>(operation);
        }
    }
}
