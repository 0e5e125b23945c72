/*
 * Maps a trade side to its colour, either as a resource id or as a resolved colour. The colour
 * goes through the id, so both forms always agree.
 */
using System;
using Android.Graphics;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TradeSideExtensions
    {
        /// <summary>
        /// The colour resource of a side: blue for buy, red for sell.
        /// </summary>
        public static int ToColorId(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return Resource.Color.trade_blue;
                case TradeSide.Sell:
                    return Resource.Color.trade_red;
                default:
                    // Any value other than Buy or Sell, such as an undefined cast integer, throws
                    // instead of falling back to a colour.
                    throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }

        public static Color ToColor(this TradeSide tradeSide)
        {
            // Resolves the id from ToColorId through the ColorFromResourceId extension, so a side
            // without a colour throws here too.
            return tradeSide.ToColorId().ColorFromResourceId();
        }
    }
}
