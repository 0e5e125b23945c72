using System;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Tells what the back stack of screens holds.
    /// </summary>
    public interface IBackStackInformationService
    {
        /// <summary>
        /// True when a view model on the back stack is assignable to any of the types.
        /// </summary>
        bool ContainsAnyAssignableType(params Type[] types);
    }
}
