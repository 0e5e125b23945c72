/*
 * Turns the identity server's profile message into a domain CIdUserProfile, copying the email,
 * user id, name and email-confirmed flag without any checks.
 */
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdProfileTranslator))]
    public sealed class CIdProfileTranslator : ICIdProfileTranslator
    {
        public CIdUserProfile ToDomain(ProtoCHCtidProfile profile)
        {
            return new CIdUserProfile(profile.Email, profile.UserId, profile.Name, profile.EmailConfirmed);
        }
    }
}
