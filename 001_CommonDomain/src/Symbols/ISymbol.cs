namespace Common.Domain.Symbols
{
    public interface ISymbol
    {
        string Name { get; }

        /// <summary>
        /// What the symbol is, in words, e.g. "Euro vs US Dollar".
        /// </summary>
        string Description { get; }

        IAssetClass AssetClass { get; }

        IAsset BaseAsset { get; }
        IAsset QuoteAsset { get; }

        MinCommissionType MinCommissionType { get; }

        /// <summary>
        /// The asset of the minimum commission when <see cref="MinCommissionType"/> is Currency.
        /// </summary>
        string MinCommissionAssetName { get; }

        /// <summary>
        /// The smallest volume an order may have.
        /// </summary>
        decimal MinVolume { get; }

        /// <summary>
        /// An order's volume is a whole number of these.
        /// </summary>
        decimal StepVolume { get; }
    }
}
