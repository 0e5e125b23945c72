/*
 * Exposes the promise through which a login attempt's token authentication result is delivered.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    public interface ILoginPromiseContext
    {
        Promise<CIdTokenAuthenticationResult> LoginPromise { get; }
    }
}
