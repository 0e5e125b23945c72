// Stand-in for the identity ("CId") server behind the proxy hub: sessions, sign-ins and accounts,
// the user's profile, verification, agreements and settings, answered from the servers' state.
using System;
using System.Collections.Generic;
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
                    return AnswerProfile(link, message) ?? Refuse("UNSUPPORTED_MESSAGE", $"{message.Descriptor.Name} is not served.");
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
            response.Profile = Profile(user);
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

        #region The signed-in user's profile, verification, agreements and settings

        /// <summary>
        /// Confirms the user's e-mail, as its confirmation link would, and sends the new profile to
        /// the user's open links; false when no user has the e-mail.
        /// </summary>
        public bool ConfirmEmail(string email, IEnumerable<HubLink> links)
        {
            User user;
            lock (_state)
            {
                user = _state.FindUser(email);
                if (user == null || !email.Contains('@'))
                {
                    return false;
                }

                user.EmailConfirmed = true;
            }

            foreach (var link in links.Where(l => l.User == user))
            {
                link.Send(new ProtoCHCtidUpdateEvent { Profile = Profile(user) });
            }

            return true;
        }

        /// <summary>
        /// Null for a message that is none of these.
        /// </summary>
        private IMessage AnswerProfile(HubLink link, IMessage message)
        {
            var user = link.User;
            switch (message)
            {
                case ProtoCHGeoIpCountryReq:
                    return new ProtoCHGeoIpCountryRes { CountryCode = _state.MachineCountry ?? string.Empty };
                case ProtoCIDSendConfirmationEmailReq or ProtoCIDCtidGetKycUserReq or ProtoCIDCtidKycUpdateUserReq or ProtoCIDAgreementConfirmationListReq
                    or ProtoCIDSetAgreementConfirmationReq or ProtoCIDGetGuiSettingsReq when user == null:
                    return NotSignedIn();
                case ProtoCIDSendConfirmationEmailReq request:
                    if (!string.Equals(request.Email, user.Email, StringComparison.OrdinalIgnoreCase))
                    {
                        return Refuse("CH_INVALID_REQUEST", "The e-mail is not the account's.");
                    }

                    // The stand-in mails nothing: it prints the link it would send.
                    Console.WriteLine($"Confirmation link for {user.Email}: https://127.0.0.1/confirm?token={Guid.NewGuid():N}");
                    return new ProtoCIDSendConfirmationEmailRes();
                case ProtoCIDCtidGetKycUserReq:
                    return new ProtoCIDCtidGetKycUserRes { KycUser = KycUser(user) };
                case ProtoCIDCtidKycUpdateUserReq request:
                    var kyc = request.KycUser;
                    user.Kyc = new KycData
                    {
                        FirstName = kyc.FirstName, Surname = kyc.Surname, StreetAddress = kyc.StreetAddress, City = kyc.City, Zip = kyc.Zip, Phone = kyc.Phone,
                        RegionId = user.Kyc.RegionId
                    };
                    link.Send(new ProtoCIDCtidKycUpdateEvent { KycUser = KycUser(user) });
                    return new ProtoCIDCtidKycUpdateUserRes();
                case ProtoCIDAgreementConfirmationListReq:
                    var agreements = new ProtoCIDAgreementConfirmationListRes();
                    agreements.AgreementType.AddRange(user.PendingAgreements);
                    return agreements;
                case ProtoCIDSetAgreementConfirmationReq request:
                    return user.PendingAgreements.RemoveAll(a => string.Equals(a, request.AgreementType, StringComparison.OrdinalIgnoreCase)) > 0
                        ? new ProtoCIDSetAgreementConfirmationRes()
                        : Refuse("CID_AGREEMENT_NOT_PENDING", $"No {request.AgreementType} is waiting for confirmation.");
                case ProtoCIDGetGuiSettingsReq request:
                    return user.GuiSettings.TryGetValue(request.Section, out var section)
                        ? new ProtoCIDGetGuiSettingsRes { Json = section.GetRawText() }
                        : Refuse("CID_GUI_SETTINGS_NOT_FOUND", $"There are no settings {request.Section}.");
                default:
                    return null;
            }
        }

        private static ProtoCHCtidProfile Profile(User user)
        {
            return new ProtoCHCtidProfile { Email = user.Email, UserId = user.MiriNexId, Name = user.Name ?? string.Empty, EmailConfirmed = user.EmailConfirmed };
        }

        /// <summary>
        /// The data file names the status as the message's value without its prefix, e.g. Verified.
        /// </summary>
        private static ProtoCIDKycUser KycUser(User user)
        {
            var kyc = user.Kyc;
            return new ProtoCIDKycUser
            {
                FirstName = kyc.FirstName ?? string.Empty, Surname = kyc.Surname ?? string.Empty, StreetAddress = kyc.StreetAddress ?? string.Empty,
                City = kyc.City ?? string.Empty, Zip = kyc.Zip ?? string.Empty, Phone = kyc.Phone ?? string.Empty, Country = user.Country ?? string.Empty,
                RegionId = kyc.RegionId, Status = Enum.Parse<ProtoKycStatus>("KycStatus" + user.KycStatus)
            };
        }

        #endregion
    }
}
