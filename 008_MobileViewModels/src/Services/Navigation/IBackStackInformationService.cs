using System;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// What the navigation's back stack holds.
    /// </summary>
    public interface IBackStackInformationService
    {
        /// <summary>
        /// True when a view model on the back stack is assignable to one of <paramref name="types"/>.
        /// </summary>
        bool ContainsAnyAssignableType(params Type[] types);
    }
}
