/*
 * Standard trade button: it inflates its layout into this frame and, on enabled or trend changes,
 * refreshes the inner button's text appearance and colored border through converters. Price
 * visibility, quote text and side text follow the matching base-class hooks. Clicks on the inner
 * button are forwarded to this view between attach and detach. Subclasses restyle through
 * UpdateInternalButton and SupportDisabledState.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Localization;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TradeButton : TradeButtonBase
    {
        private const int LayoutResource = Resource.Layout.NormalTradeButtonLayout;

        protected TradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutResource, this);
            // The indicator flag and gravity come from XML attributes read by the base
            // constructor, which has already run. Gravity 0 pins the indicator to the top right
            // and any other value to the top left.
            TrendDirectionTextView.Visibility = HasTrendDirectionIndicator ? ViewStates.Visible : ViewStates.Gone;
            ((LayoutParams) TrendDirectionTextView.LayoutParameters).Gravity =
                (TrendDirectionIndicatorGravity == 0 ? GravityFlags.Right : GravityFlags.Left) | GravityFlags.Top;
            // Applies the hasPrice attribute now, because the base constructor set the field
            // without calling OnHasPriceChanged.
            UpdateSpotPriceTextViewVisibility();
        }

        protected Button InternalButton => FindViewById<Button>(Resource.Id.tradeButton);
        protected TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.currentSpotPriceTextView);
        protected TextView TrendDirectionTextView => FindViewById<TextView>(Resource.Id.TrendDirectionTextView);
        protected TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.tradeSideTextView);
        protected View ColoredFrame => FindViewById<View>(Resource.Id.coloredFrame);

        /// <summary>
        /// When false, UpdateInternalButton styles the button as enabled regardless of Enabled.
        /// </summary>
        protected virtual bool SupportDisabledState => true;

        protected override void OnEnabledChanged()
        {
            InternalButton.Enabled = Enabled;
            UpdateInternalButton();
        }

        protected override void OnTrendDirectionChanged(Common.Domain.Symbols.Trend.TrendDirection value)
        {
            UpdateInternalButton();

            TrendDirectionTextView.Text = TrendDirectionToSymbolConverter.Instance.Convert(TrendDirection);
        }

        protected virtual void UpdateInternalButton()
        {
            // The inner button is made transparent, so its look comes from the text appearance and
            // the colored frame.
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);

            // value is true when the disabled state is unsupported or the view is enabled; it
            // selects the active or inactive theme and border.
            var value = !SupportDisabledState || Enabled;
            SetTextViewsTheme(TrendDirectionToThemeConverter.Convert(TrendDirection, value));
            ColoredFrame.SetBackgroundResource(TrendDirectionToBorderDrawableConverter.Convert(TrendDirection, value));
        }

        protected void SetTextViewsTheme(int resId)
        {
            // One appearance is applied to all three texts so their colors change together.
            TrendDirectionTextView.SetTextAppearanceCompat(Context, resId);
            CurrentSpotPriceTextView.SetTextAppearanceCompat(Context, resId);
            TradeSideTextView.SetTextAppearanceCompat(Context, resId);
        }

        protected override void OnHasPriceChanged()
        {
            UpdateSpotPriceTextViewVisibility();
        }

        private void UpdateSpotPriceTextViewVisibility()
        {
            CurrentSpotPriceTextView.Visibility = HasPrice ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void OnQuoteChanged()
        {
            CurrentSpotPriceTextView.SetText((ICharSequence)QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Restyles on attach, so state set before attachment is shown.
            UpdateInternalButton();

            // Paired with the removal in OnDetachedFromWindow.
            InternalButton.Click += OnClick;
        }

        protected virtual void OnClick(object sender, EventArgs e)
        {
            // Subclasses override this to change what a tap does; the default re-raises it as this
            // view's click.
            PerformClick();
        }

        protected override void OnDetachedFromWindow()
        {
            InternalButton.Click -= OnClick;

            base.OnDetachedFromWindow();
        }

        protected override void OnTradeSideChanged()
        {
            // The side text comes straight from the localization service, without the padding
            // QuickTradeButton applies.
            TradeSideTextView.Text = TradeSideLocalizationService.ToLocalizedString(TradeSide);
        }
    }
}
