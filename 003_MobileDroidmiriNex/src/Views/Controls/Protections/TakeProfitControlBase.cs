/*
 * Gives the shared protection control the localized take profit title; its model only needs to be
 * a protection view model, a looser requirement than the stop loss base has.
 */
using Android.Content;
using Android.Util;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The take profit of an order or position.
    /// </summary>
    public abstract class TakeProfitControlBase<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : TakeProfitControlBase<TView, TViewModel>
        where TViewModel : IProtectionViewModel
    {
        protected TakeProfitControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override string Title => MobileStrings.TakeProfit;
    }
}
