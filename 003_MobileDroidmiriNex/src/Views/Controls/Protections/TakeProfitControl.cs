/*
 * Take profit control that closes TakeProfitControlBase over itself and IProtectionViewModel and
 * registers it under a Java class name.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mirinex.TakeProfitControl")]
    public class TakeProfitControl : TakeProfitControlBase<TakeProfitControl, IProtectionViewModel>
    {
        public TakeProfitControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
