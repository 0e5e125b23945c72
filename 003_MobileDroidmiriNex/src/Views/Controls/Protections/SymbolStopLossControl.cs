/*
 * Stop loss control for a symbol whose behavior comes from SymbolStopLossControlBase. This
 * subclass fixes the generic view and view model types, registers a Java name and asks for high
 * inflate priority.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mirinex.SymbolStopLossControl")]
    public class SymbolStopLossControl : SymbolStopLossControlBase<SymbolStopLossControl, ISymbolStopLossViewModel>
    {
        public SymbolStopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;
    }
}
