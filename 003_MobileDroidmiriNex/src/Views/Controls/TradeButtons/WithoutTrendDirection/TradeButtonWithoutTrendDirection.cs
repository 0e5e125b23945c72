/*
 * Draws a buy or sell button that shows the side label and the current price, with no trend
 * indicator. The constructor inflates the layout into the view itself. Setting TradeSide,
 * TapTradeMode, Enabled or the theme reruns UpdateColors, which picks a background drawable and a
 * text color from those four values, and attaching to a window does the same. Setting Quote
 * changes only the price text, which a converter formats.
 */
using JetBrains.Annotations;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Application.Themes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection
{
    [Register("mirinex.TradeButtonWithoutTrendDirection")]
    public class TradeButtonWithoutTrendDirection : FrameLayout
    {
        private const int LayoutResource = Resource.Layout.tradebuttonwithouttrenddirection;

        private Quote? _quote;
        private TapTradeMode _tapTradeMode; 
        private Theme _theme;
        private TradeSide _tradeSide; 

        public TradeButtonWithoutTrendDirection(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            // Passing true for attachToRoot adds the inflated views as children of this
            // FrameLayout, and the FindViewById accessors at the bottom rely on that.
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            [UsedImplicitly]
            set
            {
                _tradeSide = value;
                // Buy shows the Buy label, and every other side shows Sell.
                TradeSideTextView.Text = TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
                // This setter has no equality check, so each assignment rewrites the label and the
                // colors.
                UpdateColors();
            }
        }

        public Quote? Quote
        {
            get => _quote;
            [UsedImplicitly]
            set
            {
                // An unchanged quote returns early and skips reformatting the price.
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;
                // The converted text is stored with a Spannable buffer type.
                CurrentSpotPriceTextView.SetText(QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
            }
            
        }

        public TapTradeMode TapTradeMode
        {
            get => _tapTradeMode;
            [UsedImplicitly]
            set
            {
                if (_tapTradeMode == value)
                {
                    return;
                }

                _tapTradeMode = value;
                
                UpdateColors();
            }
        }

        /// <summary>
        /// Enabled is overridden so that a change also recolors the button, because a disabled
        /// button uses grey text.
        /// </summary>
        public override bool Enabled {
            get => base.Enabled;
            set {
                base.Enabled = value; 
                UpdateColors();
            }
        }

        public void SetTheme(Theme theme)
        {
            if (_theme == theme)
            {
                return;
            }

            _theme = theme;
            
            UpdateColors();
        }

        /// <summary>
        /// Colors are recomputed on attach, so a button that is attached before any setter runs
        /// still gets a background and text color.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
                
            UpdateColors();
        }

        private void UpdateColors()
        {
            // The background comes first, and the text color follows and is applied to both text
            // views.
            LinearLayout.SetBackgroundResource(GetBackgroundResource());

            Color colorToSet = GetTextColorResource().ColorFromResourceId();
            
            TradeSideTextView.SetTextColor(colorToSet);
            CurrentSpotPriceTextView.SetTextColor(colorToSet);
        }

        private int GetTextColorResource()
        {
            // The disabled check comes before mode and side, so a disabled button is grey whatever
            // its mode.
            if (!Enabled)
            {
                return Resource.Color.text_disabled_grey;
            }

            // With tap trading off the text is white over a filled background; otherwise the text
            // takes the side's color over a border drawable. Enabled is always true when this line
            // runs.
            return TapTradeMode == TapTradeMode.Off
                ? Resource.Color.text_white
                : TradeSideToColorResourceIdConverter.Convert(TradeSide, Enabled);
        }

        private int GetBackgroundResource()
        {
            // Only the filled drawable depends on the theme, so in any other mode a theme change
            // alters only the text.
            return TapTradeMode == TapTradeMode.Off
                ? TradeSideToFilledDrawableConverter.Convert(TradeSide, Enabled, _theme)
                : TradeSideToBorderDrawableConverter.Convert(TradeSide, Enabled);
        }

        private LinearLayout LinearLayout => FindViewById<LinearLayout>(Resource.Id.LinearLayout);

        private TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.CurrentSpotPriceTextView);

        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.TradeSideTextView);
    }
}
