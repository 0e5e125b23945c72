using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The quick trade panel's sell button; with market sentiments shown it takes the sell side's colour.
    /// </summary>
    [Register("mirinex.SellQuickTradeButton")]
    public sealed class SellQuickTradeButton : QuickTradeButton
    {
        public SellQuickTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Sell;
        }

        protected override int StaticColor => Resource.Color.trade_red;
    }
}
