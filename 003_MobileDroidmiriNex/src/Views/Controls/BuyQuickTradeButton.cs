using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The quick trade panel's buy button; with market sentiments shown it takes the buy side's colour.
    /// </summary>
    [Register("mirinex.BuyQuickTradeButton")]
    public sealed class BuyQuickTradeButton : QuickTradeButton
    {
        public BuyQuickTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Buy;
        }

        protected override int StaticColor => Resource.Color.trade_blue;
    }
}
