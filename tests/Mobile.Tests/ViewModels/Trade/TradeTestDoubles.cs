using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Blotter.Events;
using Common.Domain.Context;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Signals.Common;
using Core.Container;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Tests.ViewModels.Trade
{
    public static class TestContainer
    {
        /// <summary>
        /// The app's exports without a key, with each stand-in registered as itself and its interfaces.
        /// </summary>
        public static IResolver Build(params object[] standIns)
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(TargetCardContentViewModel).Assembly);
            foreach (var standIn in standIns)
            {
                var registration = builder.RegisterInstance(standIn).As(standIn.GetType());
                foreach (var service in standIn.GetType().GetInterfaces())
                {
                    registration.As(service);
                }
            }

            return builder.Build();
        }
    }

    public sealed class TestAccount : ITradingAccountInfo
    {
        public bool IsFakeSpreadBetting { get; set; }
    }

    public sealed class TestDepositAsset : TestReadyStatus, IDepositAssetProvider
    {
        public IAsset DepositAsset { get; set; }
    }

    public sealed class TestAssetClasses : TestReadyStatus, IAssetClassRepository
    {
    }

    public sealed record TestAssetClass(int Id, bool TradeInLots) : IAssetClass;

    public record TestProtection(ISymbol Symbol, bool IsBuy, decimal Volume, decimal OpenPrice) : IProtection;

    public sealed record TestPositionProtection(ISymbol Symbol, bool IsBuy, decimal Volume, decimal OpenPrice, IAssetExchanger ProfitExchanger)
        : TestProtection(Symbol, IsBuy, Volume, OpenPrice), IPositionProtection;

    public sealed class TestPrice : IProtectionPriceValueSource
    {
        private decimal? _value;

        public decimal? Value
        {
            get => _value;
            set
            {
                _value = value;
                ValueChanged?.Invoke();
            }
        }

        public event Action ValueChanged;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The signal and its symbol, the quotes, and the screens a signal card opens.
    /// </summary>
    public sealed class TestTargetCardParts : ITargetBlotterItem, ITradingCentralTarget, ITargetStory, ISpotQuoteSubscriptionManager, ISubscription,
        INavigationService, ITargetTradeViewModelFactory, ITradingCentralTargetTradingDataProviderFactory, IBlotterTargetDetailsViewModelFactory
    {
        public readonly List<ISymbol[]> Subscribed = new List<ISymbol[]>();
        public readonly List<object> Pushed = new List<object>();
        public readonly TestScreen Screen = new TestScreen();
        public int Unsubscribed;

        public ISymbol SymbolModel { get; set; }
        public ITradingCentralTarget TradingCentralTarget => this;
        public ITargetStory Story => this;
        public string ImageUrl => "chart.png";
        public TargetTerm Term => TargetTerm.MediumTerm;
        public string Title => "Title";
        public string Summary => "Summary";

        public ISubscription SubscribeToSymbols(ISymbol[] symbols)
        {
            Subscribed.Add(symbols);
            return this;
        }

        public void Unsubscribe() => Unsubscribed++;
        public void Push(IViewModel viewModel) => Pushed.Add(viewModel);
        public void Push(Type viewModelType) => Pushed.Add(viewModelType);

        public ITargetTradeViewModel Create(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider, Action onTraded,
                                            TapTradeMode tapTradeMode, string tag, string label) => Screen;

        public ITargetTradingDataProvider Create(ITargetConstantContext<ITradingCentralTarget> targetContext) => Screen;
        public IViewModel Create(ISymbolContext symbolContext, ITargetConstantContext<ITradingCentralTarget> targetContext) => Screen;
    }

    public sealed class TestScreen : ITargetTradeViewModel, ITargetTradingDataProvider, IImageViewModel
    {
        public bool IsActive;
        public int Disposed;

        public event PropertyChangedEventHandler PropertyChanged;

        public void Activate() => IsActive = true;
        public void Dispose() => Disposed++;
    }
}
