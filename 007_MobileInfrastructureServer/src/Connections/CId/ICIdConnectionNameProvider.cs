namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Gives the name of a CId connection, which names its loggers.
    /// </summary>
    public interface ICIdConnectionNameProvider
    {
        string GetName();
    }
}
