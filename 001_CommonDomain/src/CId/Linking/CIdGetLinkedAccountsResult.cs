using System;
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Linking
{
    /// <summary>
    /// The accounts linked to the user's CId, or the error the request ended with.
    /// </summary>
    public class CIdGetLinkedAccountsResult : ServerResult
    {
        public CIdGetLinkedAccountsResult(IReadOnlyList<ICIdTraderAccount> accounts) : base(null)
        {
            Accounts = accounts;
        }

        public CIdGetLinkedAccountsResult(Error error) : base(error)
        {
            Accounts = Array.Empty<ICIdTraderAccount>();
        }

        public IReadOnlyList<ICIdTraderAccount> Accounts { get; }
    }
}
