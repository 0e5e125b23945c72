using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size of an order as the size control shows it.
    /// </summary>
    public interface ISizeViewModel : IViewModel, IViewModelWithValidation
    {
        /// <summary>
        /// Limited-risk accounts see the preset sizes as plain items.
        /// </summary>
        bool IsLimitedRiskAccount { get; }

        ISizeValuesViewModel SizeValuesViewModel { get; }
    }
}
