/*
 * Extends the login promise context with the tokens used to authenticate and a profile that is
 * filled in later.
 */
using Common.Domain.CId.Account;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    public interface ILoginWithTokenContext : ILoginPromiseContext
    {
        string AuthToken { get; }
        string ReconnectToken { get; }
        CIdUserProfile Profile { get; set; }
    }
}
