/*
 * Placeholder row for deal details with no content. The private constructor leaves the static
 * Instance as the only object, and UpdateValue does nothing because there is no value.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public class EmptyRowInfoItemViewModel : ViewModel, IInfoItemViewModel
    {
        private EmptyRowInfoItemViewModel()
        {
        }

        public void UpdateValue()
        {
        }

        public static readonly EmptyRowInfoItemViewModel Instance = new EmptyRowInfoItemViewModel();
    }
}
