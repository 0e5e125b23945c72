using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    /// <summary>
    /// An image loaded from its address, as a card shows it. Disposing it drops the loading.
    /// </summary>
    public interface IImageViewModel : IViewModel, IDisposable
    {
    }
}
