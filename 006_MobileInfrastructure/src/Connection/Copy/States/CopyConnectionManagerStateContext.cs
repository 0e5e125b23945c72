/*
 * Holds the connection shared by every state through Context; it is set once at construction.
 */
using Common.Domain.Connection.Copy;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class CopyConnectionManagerStateContext : ICopyConnectionManagerStateContext
    {
        public CopyConnectionManagerStateContext(ICopyConnection connection)
        {
            Connection = connection;
        }

        public ICopyConnection Connection { get; }
    }
}
