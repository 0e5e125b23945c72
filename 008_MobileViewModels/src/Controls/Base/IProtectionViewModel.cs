using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// A protection of an order or position (take profit, stop loss): on or off, and the price it
    /// closes at; a price out of the rules is reported in
    /// <see cref="IViewModelWithValidation.Errors"/> under <c>nameof(Price)</c>.
    /// </summary>
    public interface IProtectionViewModel : IViewModel, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        decimal Price { get; set; }
    }
}
