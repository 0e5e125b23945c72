using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// A symbol of the account, as the trading server lists it, with its assets and asset class
    /// taken from the same list.
    /// </summary>
    public sealed class SymbolModel : ISymbol
    {
        public SymbolModel(ProtoSymbol symbol, IAssetClass assetClass, IAsset baseAsset, IAsset quoteAsset)
        {
            Id = symbol.SymbolId;
            Name = symbol.Name;
            Description = symbol.Description;
            // The last digit is the fraction of a pip.
            Digits = new DigitsInfo(symbol.Digits, 1);
            AssetClass = assetClass;
            BaseAsset = baseAsset;
            QuoteAsset = quoteAsset;
            MinCommissionAssetName = symbol.MinCommissionAssetName;
            MinVolume = (decimal)symbol.MinVolume;
            StepVolume = (decimal)symbol.StepVolume;
        }

        #region Properties

        public long Id { get; }

        public string Name { get; }

        public string Description { get; }

        public DigitsInfo Digits { get; }

        public IAssetClass AssetClass { get; }

        public IAsset BaseAsset { get; }

        public IAsset QuoteAsset { get; }

        public MinCommissionType MinCommissionType => MinCommissionType.Currency;

        public string MinCommissionAssetName { get; }

        public decimal MinVolume { get; }

        public decimal StepVolume { get; }

        #endregion
    }

    /// <summary>
    /// An asset of the list: the repository makes one instance per name.
    /// </summary>
    public sealed class AssetModel : IAsset
    {
        public AssetModel(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public sealed class AssetClassModel : IAssetClass
    {
        public AssetClassModel(ProtoAssetClass assetClass)
        {
            Id = assetClass.Id;
            Name = assetClass.Name;
            TradeInLots = assetClass.TradeInLots;
        }

        public int Id { get; }

        public string Name { get; }

        public bool TradeInLots { get; }
    }
}
