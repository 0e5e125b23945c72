using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Kyc.Sections
{
    /// <summary>
    /// A section of the account activation form whose profile values the user edits in place.
    /// </summary>
    public interface IEditableKycSectionViewModel : IViewModel
    {
        /// <summary>
        /// The section's rows: editable text fields and values shown as they are.
        /// </summary>
        IReadOnlyList<object> Properties { get; }

        /// <summary>
        /// Checks every field and, when all are valid, sends the edited profile to the server.
        /// </summary>
        IMobileCommand SaveCommand { get; }
    }
}
