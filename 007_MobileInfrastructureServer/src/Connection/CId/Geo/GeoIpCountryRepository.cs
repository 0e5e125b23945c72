/*
 * Gets the country code that the identity server reports for the connection. Each call posts work
 * to the main thread. There it sends the request at once if the main CId link is ready, and
 * otherwise waits for that link's next Ready event and sends the request then. The result is the
 * code from the response, or null when the request failed or the response is of another type.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Geo;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Server.Connection.CId.Geo
{
    /// <summary>
    /// Asks the identity server once the main CId link is ready, on the main thread; null when the
    /// server could not tell.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IGeoIpCountryRepository))]
    public sealed class GeoIpCountryRepository : IGeoIpCountryRepository
    {
        #region Fields

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        #endregion

        #region Construction

        public GeoIpCountryRepository(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICIdCommunicator communicator, IMainThreadDispatcher mainThreadDispatcher)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _communicator = communicator;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        #endregion

        #region Implementation of IGeoIpCountryRepository

        public async Task<string> GetCountryCodeAsync(IPublicCancellationToken cancellationToken)
        {
            var countryCode = new TaskCompletionSource<string>();

            // Ask unsubscribes itself first, so a later Ready event cannot send a second request
            // for the same call. Each call has its own local function, so concurrent calls never
            // remove each other's handler.
            void Ask()
            {
                _cIdMainConnectionStatusProvider.Ready -= Ask;
                _communicator.SendRequestAsPromise(new ProtoCHGeoIpCountryReq())
                    .OnCompleted(result => countryCode.TrySetResult((result.Response as ProtoCHGeoIpCountryRes)?.CountryCode));
            }

            // Checking IsReady and subscribing both happen inside the posted action, on the main
            // thread.
            await _mainThreadDispatcher.ExecuteAsync(() =>
            {
                if (_cIdMainConnectionStatusProvider.IsReady)
                {
                    Ask();
                }
                else
                {
                    _cIdMainConnectionStatusProvider.Ready += Ask;
                }
            });
            // Completes only after the link has become ready and the server has answered, so it
            // can wait indefinitely while the link stays down.
            return await countryCode.Task;
        }

        #endregion
    }
}
