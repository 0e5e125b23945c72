/*
 * Holds the fakes the trade tests hand to the app's container. They include settable account data,
 * plus a deposit asset and an asset class repository with a ready status. Records stand for asset
 * classes and protections, and a price raises ValueChanged on every set. TestContainer registers
 * the app's exports and then each fake under its own type and all its interfaces.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Core.Container;
using Mobile.Tests.Domain;

namespace Mobile.Tests.ViewModels.Trade
{
    public static class TestContainer
    {
        /// <summary>
        /// The app's exports without a key, and each stand-in as itself and its interfaces.
        /// </summary>
        public static IResolver Build(params object[] standIns)
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(IAssetClass).Assembly);
            foreach (var standIn in standIns)
            {
                // Registering every interface lets any app service that asks for one of them get
                // this one object.
                var registration = builder.RegisterInstance(standIn).As(standIn.GetType());
                Array.ForEach(standIn.GetType().GetInterfaces(), service => registration.As(service));
            }

            return builder.Build();
        }
    }

    public sealed class TestAccount : ITradingAccountInfo
    {
        public bool IsFakeSpreadBetting { get; set; }
        public long TraderLogin { get; set; }
        public long GroupId { get; set; }
    }

    public sealed class TestDepositAsset : TestReadyStatus, IDepositAssetProvider
    {
        public IAsset DepositAsset { get; set; }
    }

    public sealed class TestAssetClasses : TestReadyStatus, IAssetClassRepository
    {
        public List<IAssetClass> AssetClasses { get; } = new List<IAssetClass>();

        /// <summary>
        /// The list stays writable for the tests while the repository interface sees it read-only.
        /// </summary>
        IReadOnlyList<IAssetClass> IAssetClassRepository.AssetClasses => AssetClasses;
    }

    /// <summary>
    /// As records, two asset classes with the same Id, TradeInLots and Name are equal.
    /// </summary>
    public sealed record TestAssetClass(int Id, bool TradeInLots, string Name = null) : IAssetClass;

    /// <summary>
    /// Left unsealed so TestPositionProtection can add the profit exchanger.
    /// </summary>
    public record TestProtection(ISymbol Symbol, bool IsBuy, decimal Volume, decimal OpenPrice) : IProtection;

    public sealed record TestPositionProtection(ISymbol Symbol, bool IsBuy, decimal Volume, decimal OpenPrice, IAssetExchanger ProfitExchanger)
        : TestProtection(Symbol, IsBuy, Volume, OpenPrice), IPositionProtection;

    public sealed class TestPrice : IProtectionPriceValueSource
    {
        private decimal? _value;

        public decimal? Value
        {
            get => _value;
            // Each set raises ValueChanged, even when the value is unchanged, so a test can drive
            // the profit by setting the price.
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
}
