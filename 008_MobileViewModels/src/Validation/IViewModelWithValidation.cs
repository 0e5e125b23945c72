using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// A view model whose input is checked: Errors holds the message shown for each property, under
    /// the property's name.
    /// </summary>
    public interface IViewModelWithValidation
    {
        IDictionary<string, string> Errors { get; }
    }
}
