using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel
{
    public interface INetworkChannelFactory
    {
        /// <summary>
        /// Gives a channel that passes what it receives into <paramref name="pipeline"/>.
        /// </summary>
        INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory);
    }
}
