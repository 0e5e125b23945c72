/*
 * Keeps the user's linked trader accounts from the identity server. The constructor hooks Load to
 * each readiness of the main CId connection and runs it once if that connection is already ready.
 * Load starts a linked-account-list promise with no cancellation. OnListed swaps in the returned
 * accounts and raises AccountsChanged.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.CId.Linking;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Connection.CId.Linking.Actions;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Linking
{
    /// <summary>
    /// Asks the identity server for the user's linked accounts each time its main connection gets
    /// ready, and keeps the last list it gave. A failed request keeps the list as it was.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILinkedAccountsRepository))]
    public sealed class LinkedAccountsRepository : ILinkedAccountsRepository
    {
        #region Construction

        public LinkedAccountsRepository(ICIdCommunicator communicator, ICIdTraderAccountTranslator translator, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _communicator = communicator;
            _translator = translator;
            cIdMainConnectionStatusProvider.Ready += Load;
            if (cIdMainConnectionStatusProvider.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts empty, so readers never get null before the first answer. It is replaced as a
        /// whole and never changed in place.
        /// </summary>
        public IReadOnlyList<ICIdTraderAccount> Accounts { get; private set; } = Array.Empty<ICIdTraderAccount>();

        public event Action AccountsChanged;

        #endregion

        #region Methods

        private void Load()
        {
            // Passes PublicCancellationToken.None, so nothing here can cancel a load. Overlapping
            // loads each deliver to OnListed, and the last one to complete wins.
            new CIdGetLinkedAccountListPromise(false, _communicator, _translator, PublicCancellationToken.None).OnCompleted(OnListed);
        }

        private void OnListed(CIdGetLinkedAccountsResult result)
        {
            // On failure the old list stays and no event is raised, so listeners only hear about
            // successful loads.
            if (!result.Succeed)
            {
                return;
            }

            Accounts = result.Accounts;
            // Raised after every successful load, even when the new list matches the old one.
            AccountsChanged?.Invoke();
        }

        #endregion

        #region Fields

        private readonly ICIdCommunicator _communicator;
        private readonly ICIdTraderAccountTranslator _translator;

        #endregion
    }
}
