/*
 * Adds only the localized stop loss title to the shared protection control, for controls whose
 * model is a symbol stop loss view model; each subclass names itself as TView.
 */
using Android.Content;
using Android.Util;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The stop loss of an order on a symbol.
    /// </summary>
    public abstract class SymbolStopLossControlBase<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : SymbolStopLossControlBase<TView, TViewModel>
        where TViewModel : ISymbolStopLossViewModel
    {
        protected SymbolStopLossControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Read from the localized strings on each access.
        /// </summary>
        protected override string Title => MobileStrings.StopLoss;
    }
}
