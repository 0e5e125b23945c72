using System;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// Content of a trading-signal card. In the implementation shown, TradeViewModel is null when
    /// the item has no symbol. Setting IsInVisibleArea to true subscribes to quotes and false
    /// releases them. Dispose also releases the subscription.
    /// </summary>
    public interface ITargetCardContentViewModel : IDisposable
    {
        /// <summary>
        ///     Открытие формы входа/выхода 1CT
        /// </summary>
        ITargetTradeViewModel TradeViewModel { get; }

        /// <summary>
        ///     <see cref="Signals.Common.ITradingCentralTarget.Story.Summary"/>
        /// </summary>
        string StorySummary { get; }

        /// <summary>
        ///     <see cref="Signals.Common.ITradingCentralTarget.Story.Title"/>
        /// </summary>
        string StoryTitle { get; }

        /// <summary>
        ///     Модель для картинки торгового сигнала.
        /// </summary>
        IImageViewModel ImageViewModel { get; }

        /// <summary>
        ///     Торговый прогноз - Краткосрочный, Среднесрочный, Долгосрочный
        /// </summary>
        string Term { get; }

        /// <summary>
        ///     Команда для перехода к детальному просмотру <see cref="ITradingCentralTarget"/>
        /// </summary>
        INavigationCommand ShowDetailsCommand { get; }

        /// <summary>
        ///     Команда для перехода к настройкам ассоциации
        /// </summary>
        INavigationCommand ShowSettingsCommand { get; }

        /// <summary>
        ///     Когда true, <see cref="TradeViewModel"/> подписан на цены, когда false - отписан.
        /// </summary>
        bool IsInVisibleArea { get; set; }
    }
}
