namespace Common.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    /// <summary>
    /// Keeps the channel reading while the link is open.
    /// </summary>
    public interface IReadLoopInboundHandler : IInboundHandler
    {
    }
}
