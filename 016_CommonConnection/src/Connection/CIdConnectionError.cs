using Common.Domain.Connection;

namespace Common.Connection.Connection
{
    /// <summary>
    /// The error of a CId request that got no answer because the connection failed.
    /// </summary>
    public class CIdConnectionError : Error
    {
        public CIdConnectionError() : base("No connection to the CId server.")
        {
        }
    }
}
