namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Names the loggers of the CId connections: they are taken for this class within the
    /// connection's named factory, so that the entries of every CId connection stand under one name.
    /// </summary>
    public sealed class CIdConnection
    {
        private CIdConnection()
        {
        }
    }
}
