using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The buy button of the trade panel.
    /// </summary>
    [Register("mirinex.BuyTradeButton")]
    public sealed class BuyTradeButton : TradeButton
    {
        public BuyTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Buy;
        }
    }
}
