/*
 * Supplies the logged-in user's email as a value source of the main thread kind. The constructor
 * subscribes to the provider's ProfileUpdated event, and each update calls Invalidate so the base
 * class can compute the value again through CalculateValue. Dispose removes the subscription
 * before disposing the base.
 */
using Common.Domain.Connection;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.CId
{
    public class CIdEmailValueSource : ValueSourcePerDependency<string>, ICIdEmailValueSource
    {
        #region Construction

        public CIdEmailValueSource(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider) : base(ThreadKind.Main)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.ProfileUpdated += OnCIdProfileUpdated;
        }

        private void OnCIdProfileUpdated()
        {
            Invalidate();
        }

        #endregion

        #region Overrides

        protected override string CalculateValue()
        {
            // Yields null when no user is logged in, as well as when the user has no email.
            return _cIdMainConnectionStatusProvider.LoggedInUser?.Email;
        }

        public override void Dispose()
        {
            _cIdMainConnectionStatusProvider.ProfileUpdated -= OnCIdProfileUpdated;
            base.Dispose();
        }

        #endregion

        #region Fields

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        #endregion
    }
}
