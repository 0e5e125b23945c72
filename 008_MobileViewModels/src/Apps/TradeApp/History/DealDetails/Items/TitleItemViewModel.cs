/*
 * Deal-details row holding only a fixed title; UpdateValue does nothing since there is nothing to
 * recompute.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public class TitleItemViewModel : ViewModel, ITitleItemViewModel
    {
        public TitleItemViewModel(string title)
        {
            Title = title;
        }

        public void UpdateValue()
        {
        }

        public string Title { get; }
    }
}
