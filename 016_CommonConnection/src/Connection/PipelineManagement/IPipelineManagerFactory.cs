namespace Common.Connection.Connection.PipelineManagement
{
    /// <summary>
    /// Gives the pipeline managers of the links that <typeparamref name="TPipelineFactory"/> builds.
    /// </summary>
    public interface IPipelineManagerFactory<TPipelineFactory, out TPipelineManager>
    {
        /// <summary>
        /// The connection's name names its loggers.
        /// </summary>
        TPipelineManager Create(string connectionName);
    }
}
