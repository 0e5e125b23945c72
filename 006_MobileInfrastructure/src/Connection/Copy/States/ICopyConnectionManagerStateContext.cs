/*
 * Shared data given to every state; it exposes only the connection.
 */
using Common.Domain.Connection.Copy;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionManagerStateContext
    {
        ICopyConnection Connection { get; }
    }
}
