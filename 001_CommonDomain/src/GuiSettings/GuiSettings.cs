using System.Text.Json;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// The section that the identity server keeps for the signed-in user, asked for by its class
    /// name each time the main CId link gets ready. Ready, on the UI thread, once the server has
    /// given it; a refusal leaves it not ready.
    /// </summary>
    public sealed class GuiSettings<TSection> : ReadyStatusProviderBase, IGuiSettings<TSection>
    {
        #region Fields

        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly ICIdCommunicator _communicator;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        #endregion

        #region Construction

        public GuiSettings(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICIdCommunicator communicator, IUIThreadDispatcher uiThreadDispatcher)
        {
            _communicator = communicator;
            _uiThreadDispatcher = uiThreadDispatcher;
            cIdMainConnectionStatusProvider.Ready += Load;
            if (cIdMainConnectionStatusProvider.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Properties

        public TSection Section { get; private set; }

        #endregion

        #region Methods

        private void Load()
        {
            _communicator.SendRequestAsPromise(new ProtoCIDGetGuiSettingsReq { Section = typeof(TSection).Name })
                .OnSuccess(result => _uiThreadDispatcher.ExecuteAsync(() =>
                {
                    Section = JsonSerializer.Deserialize<TSection>(((ProtoCIDGetGuiSettingsRes)result.Response).Json, _jsonOptions);
                    IsReady = true;
                }));
        }

        #endregion
    }
}
