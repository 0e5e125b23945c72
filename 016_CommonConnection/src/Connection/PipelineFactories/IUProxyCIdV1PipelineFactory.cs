namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Builds the pipelines of the links to the CId server through a proxy hub, upgraded to
    /// protobuf by the first version of the hub's handshake.
    /// </summary>
    public interface IUProxyCIdV1PipelineFactory : ICIdPipelineFactory
    {
    }
}
