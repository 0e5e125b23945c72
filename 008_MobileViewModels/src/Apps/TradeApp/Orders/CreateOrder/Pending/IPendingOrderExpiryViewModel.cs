using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// When a pending order expires: off, or at a date and time, with the time left until then.
    /// </summary>
    public interface IPendingOrderExpiryViewModel : IViewModel, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        DateTime? Date { get; set; }

        TimeSpan? Time { get; set; }

        IThreadSafeValueSourceViewModel<string> Duration { get; }
    }
}
