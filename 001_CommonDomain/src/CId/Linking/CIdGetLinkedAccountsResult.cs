using System;
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Domain.CId.Linking
{
    /// <summary>
    /// The accounts linked to the user's CId, or the error the request ended with.
    /// </summary>
    public class CIdGetLinkedAccountsResult : PromiseResult
    {
        public CIdGetLinkedAccountsResult(IReadOnlyList<ICIdTraderAccount> accounts) : base(true)
        {
            Accounts = accounts;
        }

        public CIdGetLinkedAccountsResult(Error error) : base(false)
        {
            Accounts = Array.Empty<ICIdTraderAccount>();
            Error = error;
        }

        public IReadOnlyList<ICIdTraderAccount> Accounts { get; }

        /// <summary>
        /// Null on success.
        /// </summary>
        public Error Error { get; }
    }
}
