using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    /// <summary>
    /// An order's size under its label, with what it is a size of (the symbol).
    /// </summary>
    public sealed class SizeViewModelWithDescription : ViewModel, ISizeViewModelWithDescription
    {
        public SizeViewModelWithDescription(ISizeViewModel sizeViewModel, string sizeKindDescription)
        {
            SizeViewModel = sizeViewModel;
            SizeKindDescription = sizeKindDescription;
        }

        public ISizeViewModel SizeViewModel { get; }

        public string SizeName => MobileStrings.Volume;

        public string SizeKindDescription { get; }
    }
}
