using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The sell button of the trade panel.
    /// </summary>
    [Register("mirinex.SellTradeButton")]
    public sealed class SellTradeButton : TradeButton
    {
        public SellTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Sell;
        }
    }
}
