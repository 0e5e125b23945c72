/*
 * Trade button that stays selected once tapped: a click while enabled sets IsSelected, which
 * restyles the text and border and then raises IsSelectedChanged. Deselection happens only when
 * other code assigns IsSelected. SellSelectableButton fixes the trade side to Sell.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class SelectableTradeButton : TradeButton
    {
        private bool _isSelected;

        protected SelectableTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _isSelected = false;
        }

        /// <summary>
        /// Reported as unsupported; the override below picks colors from IsSelected || Enabled
        /// instead.
        /// </summary>
        protected override bool SupportDisabledState => false;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Equal values return early, so IsSelectedChanged fires only on a real change,
                // after the button has been restyled.
                if (IsSelected.Equals(value))
                {
                    return;
                }

                _isSelected = value;
                OnIsSelectedChanged();
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsSelectedChanged;

        private void OnIsSelectedChanged()
        {
            UpdateInternalButton();
        }

        protected override void UpdateInternalButton()
        {
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);
            // A selected button keeps the active text color even while disabled.
            SetTextViewsTheme(TradeSideToTextColorConverter.ConvertStatic(TradeSide, IsSelected || Enabled));

            // Selected gets the solid trade-side border; unselected gets the semi-transparent one.
            ColoredFrame.SetBackgroundResource(
                IsSelected
                    ? TradeSideToBorderDrawableConverter.Convert(TradeSide, true)
                    : TradeSideToSemiTransparentBorderDrawableConverter.Convert(TradeSide));
        }

        protected override void OnClick(object sender, EventArgs e)
        {
            // Tapping an already selected button changes nothing. Unlike the base OnClick, this
            // never calls PerformClick, so this view's click listeners do not fire from taps.
            if (Enabled)
            {
                IsSelected = true;
            }
        }
    }

    /// <summary>
    /// Registers the class under this Java name so layout XML can refer to it.
    /// </summary>
    [Register("mirinex.SellSelectableButton")]
    public sealed class SellSelectableButton : SelectableTradeButton
    {
        public SellSelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            TradeSide = TradeSide.Sell;
        }
    }
}
