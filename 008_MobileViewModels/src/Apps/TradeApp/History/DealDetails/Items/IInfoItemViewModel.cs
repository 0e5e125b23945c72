/*
 * Deal details item that raises property changes and can refresh its value.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface IInfoItemViewModel : IViewModel, INotifyPropertyChanged
    {
        void UpdateValue();
    }
}
