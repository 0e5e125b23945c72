namespace Common.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Builds the pipelines of the links to the CId server.
    /// </summary>
    public interface ICIdPipelineFactory : IPipelineFactory
    {
    }
}
