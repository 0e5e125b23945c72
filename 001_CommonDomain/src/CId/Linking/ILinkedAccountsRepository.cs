using System;
using System.Collections.Generic;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.Linking
{
    /// <summary>
    /// The trading accounts linked to the user's CId, as the identity server last listed them.
    /// </summary>
    public interface ILinkedAccountsRepository
    {
        /// <summary>
        /// Empty until the server has listed them.
        /// </summary>
        IReadOnlyList<ICIdTraderAccount> Accounts { get; }

        event Action AccountsChanged;
    }
}
