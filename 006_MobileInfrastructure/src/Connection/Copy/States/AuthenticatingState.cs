/*
 * Sends the token authentication request once the transport is connected and routes the outcome
 * through the state machine. On entry it builds the request from the context's tokens and sends it
 * as a promise. On success it casts the reply, translates its proto profile to a domain profile,
 * stores that profile on the shared context and moves to AuthenticatedState. On failure it moves
 * to ConnectFailedState with the response's error, which completes the caller's promise.
 */
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Infrastructure.Connection.Copy.Contexts;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class AuthenticatingState : CopyConnectionStateBase
    {
        private readonly ICIdProtoAuthRequestsFactory _cIdProtoAuthRequestsFactory;
        private readonly ILoginWithTokenContext _loginWithTokenContext;
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public AuthenticatingState(ILoginWithTokenContext loginWithTokenContext,
            ICIdProtoAuthRequestsFactory cIdProtoAuthRequestsFactory,
            ICIdProfileTranslator userProfileTranslator)
        {
            _loginWithTokenContext = loginWithTokenContext;
            _cIdProtoAuthRequestsFactory = cIdProtoAuthRequestsFactory;
            _userProfileTranslator = userProfileTranslator;
        }

        /// <summary>
        /// Still Unauthenticated, as in ConnectingState; among these states only AuthenticatedState
        /// reports Authenticated.
        /// </summary>
        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Unauthenticated;

        public override void Enter()
        {
            var authenticationRequest =
                _cIdProtoAuthRequestsFactory.CreateAuthenticateWithTokenRequest(_loginWithTokenContext.AuthToken,
                    _loginWithTokenContext.ReconnectToken);

            Context.Connection.SendRequestAsPromise(authenticationRequest)
                .OnSuccess(OnAuthenticated)
                .OnFailure(OnAuthenticationFailed);
        }

        private void OnAuthenticationFailed(PromiseResultWithResponse response)
        {
            // The failure's error goes to ConnectFailedState, which hands it to the caller through
            // the promise.
            Transition.MoveToConnectFailedState(_loginWithTokenContext, response.Error);
        }

        private void OnAuthenticated(PromiseResultWithResponse obj)
        {
            // The cast requires a successful reply to this request to be an IProtoCHAuthCtidRes;
            // any other response type throws InvalidCastException here.
            var protoProfile = ((IProtoCHAuthCtidRes) obj.Response).Profile;
            var profile = _userProfileTranslator.ToDomain(protoProfile);
            // The profile is kept on the shared context because AuthenticatedState builds the
            // login result from it.
            _loginWithTokenContext.Profile = profile;
            Transition.MoveToAuthenticatedState(_loginWithTokenContext);
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }
    }
}
