using System.Collections.Generic;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Passes the amount through each step in turn. With no steps the amount is unchanged.
    /// </summary>
    public sealed class ChainedAssetExchanger : IAssetExchanger
    {
        private readonly IReadOnlyList<IAssetExchanger> _exchangers;

        public ChainedAssetExchanger(IReadOnlyList<IAssetExchanger> exchangers)
        {
            _exchangers = exchangers;
        }

        public decimal? Exchange(decimal amount)
        {
            decimal? result = amount;
            foreach (var exchanger in _exchangers)
            {
                if (result == null)
                {
                    return null;
                }

                result = exchanger.Exchange(result.Value);
            }

            return result;
        }
    }
}
