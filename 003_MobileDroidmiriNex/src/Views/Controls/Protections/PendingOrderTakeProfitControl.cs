/*
 * Take profit control for a pending order, bound to a plain protection view model; everything,
 * including the Take Profit title, comes from its base classes.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The take profit of a pending order.
    /// </summary>
    [Register("mirinex.PendingOrderTakeProfitControl")]
    public sealed class PendingOrderTakeProfitControl : TakeProfitControlBase<PendingOrderTakeProfitControl, IProtectionViewModel>
    {
        public PendingOrderTakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
