using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size control's view of a ticket's size; its errors are those of the typed size.
    /// </summary>
    [Export(typeof(ISizeViewModel))]
    public sealed class SizeViewModel : ViewModel, ISizeViewModel
    {
        public SizeViewModel(ISizeValuesViewModel sizeValuesViewModel)
        {
            SizeValuesViewModel = sizeValuesViewModel;
        }

        #region Properties

        public bool IsLimitedRiskAccount => false;

        public ISizeValuesViewModel SizeValuesViewModel { get; }

        public IDictionary<string, string> Errors => SizeValuesViewModel.Errors;

        #endregion
    }
}
