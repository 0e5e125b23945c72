/*
 * Fetches the details of a single position by id. It sends the request to the server and returns a
 * wrapper that raises a translated TPositionDetails once the matching response arrives.
 */
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Server;
using Mobile.Infrastructure.Server.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Deals
{
	public class PositionDetailsService<TPositionDetails> : IPositionDetailsService<TPositionDetails> where TPositionDetails : class
	{
		private readonly IServerCommunicator _communicator;
		private readonly IPositionDetailsTranslator<TPositionDetails> _positionDetailsTranslator;
		private readonly IServerRequestWithResultFactory<ProtoPositionDetailsRes, TPositionDetails> _serverRequestWithResultFactory;

		public PositionDetailsService(IServerCommunicator communicator, IPositionDetailsTranslator<TPositionDetails> positionDetailsTranslator, IServerRequestWithResultFactory<ProtoPositionDetailsRes, TPositionDetails> serverRequestWithResultFactory)
		{
			_communicator = communicator;
			_positionDetailsTranslator = positionDetailsTranslator;
			_serverRequestWithResultFactory = serverRequestWithResultFactory;
		}

		public IServerRequestWithResult<TPositionDetails> GetPositionDetails(long positionId)
		{
			var request = new ProtoPositionDetailsReq { PositionId = positionId };
			// The request is sent here; the factory below wraps the returned request, and the
			// translator turns its ProtoPositionDetailsRes into TPositionDetails.
			var serverRequest = _communicator.SendRequest(request);

			return _serverRequestWithResultFactory.Create(serverRequest, _positionDetailsTranslator);
		}
	}
}
