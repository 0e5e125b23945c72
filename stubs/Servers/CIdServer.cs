// Stand-in for the identity ("CId") server behind the proxy hub: sessions, sign-ins and accounts,
// answered from the servers' state.
using System;
using System.Linq;
using Common.Connection.Protobuf;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Google.Protobuf;

namespace Servers
{
    /// <summary>
    /// Each request is answered from the state and the request, under the state's lock. A sign-in
    /// issues a new pair of tokens and signs the link in as its user.
    /// </summary>
    public sealed class CIdServer : IHubService
    {
        #region Fields

        private readonly ServerState _state;

        #endregion

        #region Construction

        public CIdServer(ServerState state)
        {
            _state = state;
        }

        #endregion

        #region IHubService

        public IProtobufTypesMapModule Map { get; } = new CIDMessagesMapModule();

        public void Handle(HubLink link, IMessage message, string clientMsgId)
        {
            IMessage answer;
            lock (_state)
            {
                answer = Answer(link, message);
            }

            link.Send(answer, clientMsgId);
        }

        #endregion

        #region Methods

        private IMessage Answer(HubLink link, IMessage message)
        {
            switch (message)
            {
                case ProtoCHGetSessionIdReq:
                    return new ProtoCHGetSessionIdRes { SessionId = Guid.NewGuid().ToString("N") };
                case ProtoCHAuthCtidReq request:
                    var user = _state.FindUser(request.Login);
                    return user == null || user.Password != request.Password
                        ? Refuse("CH_ACCESS_DENIED", "The e-mail, miriNex ID or password is wrong.")
                        : SignIn(link, user, new ProtoCHAuthCtidRes());
                case ProtoCHCtidTokenAuthReq request:
                    return _state.Tokens.TryGetValue(request.AuthToken, out var email) && _state.FindUser(email) is { } tokenUser
                        ? SignIn(link, tokenUser, new ProtoCHCtidTokenAuthRes())
                        : Refuse("CH_ACCESS_TOKEN_INVALID", "The sign-in has expired. Please sign in again.");
                case ProtoCHCreateCtidReq request:
                    return Create(link, request);
                case ProtoCIDResetCtidPasswordReq request:
                    return ResetPassword(request.Email);
                case ProtoCHAuthCtidGoogleReq request:
                    return SignInExternal(link, request.IdToken, "google:", new ProtoCHAuthCtidGoogleRes());
                case ProtoCHAuthCtidFacebookReq request:
                    return SignInExternal(link, request.AccessToken, "facebook:", new ProtoCHAuthCtidFacebookRes());
                case ProtoCHCtidTraderAccountListReq when link.User != null:
                    var list = new ProtoCHCtidTraderAccountListRes();
                    list.CtidTraderAccount.AddRange(link.User.TraderLogins.Select(login => new ProtoCHCtidTraderAccount { TraderLogin = login }));
                    return list;
                case ProtoCHCtidTraderAccountListReq:
                    return NotSignedIn();
                default:
                    return Refuse("UNSUPPORTED_MESSAGE", $"{message.Descriptor.Name} is not served.");
            }
        }

        private IMessage Create(HubLink link, ProtoCHCreateCtidReq request)
        {
            if (string.IsNullOrWhiteSpace(request.Email) || string.IsNullOrEmpty(request.Password))
            {
                return Refuse("CH_INVALID_REQUEST", "An e-mail and a password are needed.");
            }

            if (_state.FindUser(request.Email) != null)
            {
                return Refuse("CH_EMAIL_ALREADY_EXISTS", "An account with this e-mail already exists.");
            }

            var user = new User
            {
                Email = request.Email.Trim(),
                Password = request.Password,
                MiriNexId = _state.Users.Select(u => u.MiriNexId).DefaultIfEmpty(1000).Max() + 1,
                KycStatus = "NotStarted"
            };
            _state.Users.Add(user);
            return SignIn(link, user, new ProtoCHCreateCtidRes());
        }

        /// <summary>
        /// The stand-in mails nothing: it prints the link it would send.
        /// </summary>
        private IMessage ResetPassword(string email)
        {
            var user = _state.FindUser(email ?? string.Empty);
            if (user == null || !email.Contains('@'))
            {
                return Refuse("CH_CTID_NOT_EXISTS", "There is no account with this e-mail.");
            }

            Console.WriteLine($"Password reset link for {user.Email}: https://127.0.0.1/reset?token={Guid.NewGuid():N}");
            return new ProtoCIDResetCtidPasswordRes();
        }

        /// <summary>
        /// The device's sign-in stand-ins give the account's e-mail behind the service's prefix.
        /// </summary>
        private IMessage SignInExternal<T>(HubLink link, string token, string prefix, T response) where T : IMessage, ICIdSignInResponse
        {
            var user = token.StartsWith(prefix, StringComparison.Ordinal) ? _state.FindUser(token.Substring(prefix.Length)) : null;
            return user == null ? Refuse("CH_CTID_NOT_EXISTS", "There is no account with this e-mail.") : SignIn(link, user, response);
        }

        private IMessage SignIn<T>(HubLink link, User user, T response) where T : IMessage, ICIdSignInResponse
        {
            link.User = user;
            response.Profile = new ProtoCHCtidProfile { Email = user.Email, UserId = user.MiriNexId };
            response.AuthToken = Guid.NewGuid().ToString("N");
            response.ReconnectToken = Guid.NewGuid().ToString("N");
            _state.Tokens[response.AuthToken] = user.Email;
            return response;
        }

        private static IMessage NotSignedIn()
        {
            return Refuse("CH_NOT_AUTHENTICATED", "Please sign in first.");
        }

        private static IMessage Refuse(string errorCode, string description)
        {
            return new ProtoErrorRes { ErrorCode = errorCode, Description = description };
        }

        #endregion
    }
}
