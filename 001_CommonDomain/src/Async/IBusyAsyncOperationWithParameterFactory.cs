/*
 * Contract for wrapping a parameterized async operation into a busy-guarded operation.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public interface IBusyAsyncOperationWithParameterFactory
    {
        IBusyAsyncOperationWithParameter<T> Create<T>(Func<T, Task> operation);
    }
}
