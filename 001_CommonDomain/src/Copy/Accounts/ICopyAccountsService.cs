using System;
using System.Collections.Generic;

namespace Common.Domain.Copy.Accounts
{
    /// <summary>
    /// The user's accounts as the copy-trading server lists them.
    /// </summary>
    public interface ICopyAccountsService
    {
        /// <summary>
        /// The accounts that can fund a copy, in the server's order.
        /// </summary>
        IReadOnlyList<CopyParentAccount> ParentAccounts { get; }

        IReadOnlyList<CopyInvestment> Investments { get; }

        /// <summary>
        /// Raised when the server sent new lists.
        /// </summary>
        event Action Changed;
    }
}
