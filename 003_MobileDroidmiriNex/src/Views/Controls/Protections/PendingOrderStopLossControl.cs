/*
 * Stop loss control for a pending order, bound to a symbol stop loss view model; all layout and
 * behaviour, including the Stop Loss title, come from its base classes.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The stop loss of a pending order.
    /// </summary>
    [Register("mirinex.PendingOrderStopLossControl")]
    public sealed class PendingOrderStopLossControl : SymbolStopLossControlBase<PendingOrderStopLossControl, ISymbolStopLossViewModel>
    {
        public PendingOrderStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
