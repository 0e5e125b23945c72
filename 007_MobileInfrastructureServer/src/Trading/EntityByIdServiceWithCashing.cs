using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Server;
using Common.Domain.Trade;
using Core.Connection.Protobuf.Server.Interfaces;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Trading
{
    public class EntityByIdServiceWithCashing<TDomain, TProtoRequest, TProtoResponse, TProto> : ReadyStatusWrapper,
        IDomainEntityByIdService<TDomain>
        where TProtoRequest : class, IRequestableById<TProtoRequest>, new()
        where TProtoResponse : class, IResponseContainer<TProto>
        where TProto : class, new()
    {
        private readonly ICommunicator _communicator;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Cache keyed by entity id, guarded by _lockObject; it gains one entry for each distinct
        /// id whose translation succeeds.
        /// </summary>
        private readonly Dictionary<long, TDomain> _domainObjects;
        private readonly IAsyncMultiTranslator<TProto, TDomain> _translator;

        protected EntityByIdServiceWithCashing(ICommunicator communicator, IAsyncMultiTranslator<TProto, TDomain> translator)
            : base(communicator)
        {
            _communicator = communicator;
            _translator = translator;
            _domainObjects = new Dictionary<long, TDomain>();
        }

        public IPromise<GetEntityResult<TDomain>> GetEntity(long entityId)
        {
            TDomain cached;
            bool found;
            // Only the lookup is locked and the request path runs outside the lock, so two
            // concurrent calls for the same uncached id can each send a request.
            lock (_lockObject)
            {
                found = _domainObjects.TryGetValue(entityId, out cached);
            }
            if (found)
            {
                return Promise.WithResult(new GetEntityResult<TDomain>(true, cached));
            }
            var resultAction = new Promise<GetEntityResult<TDomain>>();
            // The handler is attached after SendRequest returns, and the caller already holds
            // resultAction, which completes later from inside this callback.
            SendRequest(entityId).Complete += args =>
            {
                if (args.Succeed)
                {
                    // The cast requires the response to a TProtoRequest to be a TProtoResponse;
                    // any other response type throws InvalidCastException inside this handler.
                    var response = (TProtoResponse) args.Response;
                    _translator.ToDomain(response.GetResponse()).OnSuccess(r =>
                    {
                        OnItemTranslated(entityId, r, resultAction);
                    }).OnFailure(r =>
                    {
                        RaiseFailed(resultAction);
                    });
                    return;
                }

                RaiseFailed(resultAction);
            };

            return resultAction;
        }

        private void OnItemTranslated(long entityId, TranslatedItemResult<TDomain> translatedItemResult, Promise<GetEntityResult<TDomain>> resultPromise)
        {
            var domain = translatedItemResult.Item;
            AddEntity(domain, entityId);
            resultPromise.RaiseCompleted(new GetEntityResult<TDomain>(true, domain));
        }

        private static void RaiseFailed(Promise<GetEntityResult<TDomain>> asyncAction)
        {
            asyncAction.RaiseCompleted(new GetEntityResult<TDomain>(false, default(TDomain)));
        }

        private IServerRequest SendRequest(long entityId)
        {
            var request = new TProtoRequest();
            request.SetId(entityId);
            return _communicator.SendRequest(request);
        }

        /// <summary>
        /// Double-checked add: the first Contains skips taking the lock for ids already cached, and
        /// the check inside the lock keeps Dictionary.Add from throwing on a duplicate key when two
        /// translations of the same id finish together. The first stored entity stays, while a
        /// later caller still receives its own translated instance.
        /// </summary>
        private void AddEntity(TDomain domain, long id)
        {
            if (Contains(id))
            {
                return;
            }
            lock (_lockObject)
            {
                if (!Contains(id))
                {
                    _domainObjects.Add(id, domain);
                }
            }
        }

        private bool Contains(long entityId)
        {
            lock (_lockObject)
            {
                return _domainObjects.ContainsKey(entityId);
            }
        }
    }
}
