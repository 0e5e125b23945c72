/*
 * Draws a quick-trade button whose inner Button gets a background made from one L-shaped path,
 * filled with one of four colors chosen from the enabled state, the market-sentiment mode and the
 * trend direction. The path needs the inner button's measured size. The four drawables are
 * therefore built on the inner button's first layout change, or by SetTheme once it has a size,
 * and UpdateBackground then only switches among them. The trade side decides whether the
 * background is mirrored, where the trend arrow and side text sit, and which padded title is
 * shown. Clicks on the inner button are re-raised on this view, CustomTouch exposes its touches,
 * and detaching unsubscribes both hooks and disposes the path.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Traders;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Subclasses supply StaticColor, the fill used while market sentiments are shown.
    /// </summary>
    public abstract class QuickTradeButton : TradeButtonBase, ICustomTouchEvent
    {
        private const int LayoutResource = Resource.Layout.QuickTradeButtonLayout;
        /// <summary>
        /// Horizontal biases for the trend arrow: 0.23 puts it near the left end of its constraints
        /// and 0.77 near the right; trade side and layout direction pick one.
        /// </summary>
        private const float ImageLeftBias = 0.23F;
        private const float ImageRightBias = 0.77F;

        private LayerDrawable _backgroundDisabled;
        /// <summary>
        /// Set once InitializeBackground has built the drawables; after that the layout-change hook
        /// does nothing, so later size changes do not rebuild the path.
        /// </summary>
        private bool _backgroundInitialized;
        private LayerDrawable _backgroundStatic;
        private LayerDrawable _backgroundTrendDown;
        private LayerDrawable _backgroundTrendUp;
        /// <summary>
        /// Null until first read, then caches the layout direction reported by the culture service
        /// for the life of this instance.
        /// </summary>
        private bool? _isRightToLeftLanguage;
        private bool _showMarketSentiments;
        private Common.Domain.Application.Themes.Theme _theme;
        private Path _path;
        protected QuickTradeButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // With attachToRoot true the inflated children go directly under this FrameLayout,
            // where the FindViewById properties at the end of the class look them up.
            LayoutInflater.From(context).NotNull().Inflate(LayoutResource, this, true);
            // The inner button has no size yet at construction; this hook builds the backgrounds
            // on its first layout.
            TradeButton.LayoutChange += TradeButtonOnLayoutChange;
        }

        protected abstract int StaticColor { get; }

        public bool ShowMarketSentiments
        {
            get => _showMarketSentiments;
            set
            {
                // Equal values return early, so setting the same mode again does not reassign the
                // background.
                if (_showMarketSentiments == value)
                {
                    return;
                }

                _showMarketSentiments = value;
                UpdateBackground();
            }
        }

        private bool IsRightToLeftLanguage
        {
            get
            {
                if (!_isRightToLeftLanguage.HasValue)
                {
                    var service = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();
                    _isRightToLeftLanguage = service.IsRightToLeftLayout;
                }

                return _isRightToLeftLanguage.Value;
            }
        }

        /// <summary>
        /// When true, enabling or disabling the button also retints the trend arrow image;
        /// otherwise its tint is left untouched.
        /// </summary>
        public bool IsRequitedToUpdateColorsOfTriangle { get; set; }

        public event EventHandler<TouchEventArgs> CustomTouch
        {
            // Handlers are attached to the inner button's Touch event rather than this view's, so
            // they receive touches on the inner button.
            add => TradeButton.Touch += value;
            remove => TradeButton.Touch -= value;
        }

        public void SetTheme(Common.Domain.Application.Themes.Theme theme)
        {
            _theme = theme;

            // Before the first layout pass the layout hook builds the backgrounds with this theme.
            if (TradeButton.Width == 0 || TradeButton.Height == 0)
            {
                return;
            }

            // Once laid out, all four drawables are rebuilt because the disabled fill depends on
            // the theme, and then the current one is applied.
            InitializeBackground();
            UpdateBackground();
        }

        private void AdjustControlsPosition()
        {
            var isBuyButton = TradeSide == TradeSide.Buy;
            AdjustTradeSideConstraintLayoutParameters(isBuyButton);
            AdjustTrendDirectionImageConstraintLayoutParameters(isBuyButton);
            // Buy aligns the price to the left and Sell to the right, whatever the layout
            // direction.
            PriceTextView.Gravity = isBuyButton
                ? GravityFlags.Left | GravityFlags.CenterVertical
                : GravityFlags.Right | GravityFlags.CenterVertical;
        }

        private void AdjustTrendDirectionImageConstraintLayoutParameters(bool isBuyButton)
        {
            var arrowImageLayoutParams = (ConstraintLayout.LayoutParams) TrendDirectionImageView.LayoutParameters;
            // Left-to-right layout gives Buy 0.77 and Sell 0.23; right-to-left swaps them, giving
            // Buy 0.23 and Sell 0.77.
            arrowImageLayoutParams.NotNull().HorizontalBias = IsRightToLeftLanguage
                ? isBuyButton ? ImageLeftBias : ImageRightBias
                : isBuyButton
                    ? ImageRightBias
                    : ImageLeftBias;

            TradeSideTextView.RequestLayout();
        }

        private void AdjustTradeSideConstraintLayoutParameters(bool isBuyButton)
        {
            var textViewLayoutParams = (ConstraintLayout.LayoutParams) TradeSideTextView.LayoutParameters;
            // Buy chains the side text from the arrow's right edge to the parent's right edge, and
            // Sell from the parent's left edge to the arrow's left edge, so the text sits on the
            // side away from the arrow.
            if (isBuyButton)
            {
                textViewLayoutParams.NotNull().LeftToRight = Resource.Id.TrendDirectionImageView;
                textViewLayoutParams.RightToRight = ConstraintLayout.LayoutParams.Parent;
            }
            else
            {
                textViewLayoutParams.NotNull().RightToLeft = Resource.Id.TrendDirectionImageView;
                textViewLayoutParams.LeftToLeft = ConstraintLayout.LayoutParams.Parent;
            }

            TradeSideTextView.RequestLayout();
        }

        private void TradeButtonOnLayoutChange(object sender, LayoutChangeEventArgs layoutChangeEventArgs)
        {
            // Layout changes fire on every relayout; only the first one builds the drawables.
            if (_backgroundInitialized)
            {
                return;
            }

            InitializeBackground();
            UpdateBackground();
        }

        private void InitializeBackground()
        {
            if (TradeSide == TradeSide.Buy)
            {
                // Mirrors the inner button horizontally, so for Buy the full-height half of the
                // path ends up on the right instead of the left.
                TradeButton.ScaleX = -1;
            }

            InitializePath();

            // Each drawable gets its own path shape, so a later state change is only a
            // reassignment. The disabled fill is gray_4 under the Light theme and the panel's
            // disabled color otherwise.
            _backgroundTrendUp = CreateBackgroundDrawable(Resource.Color.positive);
            _backgroundTrendDown = CreateBackgroundDrawable(Resource.Color.negative);
            _backgroundDisabled =
                CreateBackgroundDrawable(_theme == Common.Domain.Application.Themes.Theme.Light
                    ? Resource.Color.gray_4
                    : Resource.Color.quick_trade_panel_disabled_theme_button_color);
            _backgroundStatic = CreateBackgroundDrawable(StaticColor);
            _backgroundInitialized = true;
        }

        private void UpdateBackground()
        {
            // Disabled takes priority over market-sentiment mode and trend.
            TradeButton.Background = Enabled ? GetButtonPositiveOrNegativeColor() : _backgroundDisabled;
        }

        private LayerDrawable GetButtonPositiveOrNegativeColor()
        {
            if (ShowMarketSentiments)
            {
                return _backgroundStatic;
            }

            // Market-sentiment mode uses the static fill whatever the trend; otherwise only Down
            // gives the negative color, so Up and Undefined both use the positive one.
            return TrendDirection != TrendDirection.Down
                ? _backgroundTrendUp
                : _backgroundTrendDown;
        }

        private LayerDrawable CreateBackgroundDrawable(int paintColorResourceId)
        {
            return CreateLayerDrawable(CreateBackgroundShapeDrawable(paintColorResourceId));
        }

        private ShapeDrawable CreateBackgroundShapeDrawable(int paintColorResourceId)
        {
            var width = TradeButton.Width;
            var height = TradeButton.Height;

            // Corner radius in pixels, which the CornerPathEffect applies to every corner of the
            // path.
            var radius = Resources.GetDimension(Resource.Dimension.rounded_button_radius);

            // The shape's standard size equals the button's current size, so the path is drawn
            // unscaled when the drawable's bounds match the button.
            var paintDrawable = new ShapeDrawable(new PathShape(_path, width, height));
            paintDrawable.Paint.SetPathEffect(new CornerPathEffect(radius));
            // Resolves the color resource through the application context to a packed ARGB int
            // before wrapping it in a Color.
            var color = ContextCompat.GetColor(Android.App.Application.Context, paintColorResourceId);
            paintDrawable.Paint.Color = new Android.Graphics.Color(color);
            paintDrawable.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);
            return paintDrawable;
        }

        private static LayerDrawable CreateLayerDrawable(ShapeDrawable shapeDrawable)
        {
            LayerDrawable layerDrawable;
            // On API 19 and above, the shape replaces the Rectangle_142 layer inside the
            // quick_trade_background resource and the other layers are kept; below that, the
            // drawable holds only the shape.
            if ((int) Build.VERSION.SdkInt >= 19)
            {
                // Mutate gives this copy its own state, so replacing a layer does not change the
                // other backgrounds loaded from the same resource. The resource must be an inset
                // wrapping a layer list, or the casts throw.
                layerDrawable = (LayerDrawable) ((InsetDrawable) ContextCompat.GetDrawable(
                        Android.App.Application.Context,
                        Resource.Drawable.quick_trade_background)
                    .Mutate()).Drawable;
                layerDrawable.NotNull().SetDrawableByLayerId(Resource.Id.Rectangle_142, shapeDrawable);
            }
            else
            {
                layerDrawable = new LayerDrawable(new Drawable[] {shapeDrawable});
            }

            return layerDrawable;
        }

        private void InitializePath()
        {
            var width = TradeButton.Width;
            var height = TradeButton.Height;

            _path = new Path();
            _path.MoveTo(0, 0);
            // Example with width 200 px, height 100 px and 1 px per dp: x = 100 - 2 = 98 and edge
            // = 100 - 36 = 64. The result is a left block 98 wide at full height, joined to a
            // strip 36 tall along the bottom right.
            var bottomLeftCorveXPoint = width / 2F - 2.DpToPx();
            var edgeHeight = height - 36.DpToPx();
            _path.LineTo(bottomLeftCorveXPoint, 0);
            _path.LineTo(bottomLeftCorveXPoint, edgeHeight);
            _path.LineTo(width, edgeHeight);
            _path.LineTo(width, height);
            _path.LineTo(0, height);
            _path.Close();
        }

        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();

            // Each child's own enabled state is set to match this view's; then the background and
            // arrow tint are swapped.
            var enabled = Enabled;

            TradeButton.Enabled = enabled;
            PriceTextView.Enabled = enabled;
            TradeSideTextView.Enabled = enabled;
            TrendDirectionImageView.Enabled = enabled;
            UpdateBackground();

            UpdateTriangleTint(enabled);
        }

        private void UpdateTriangleTint(bool enabled)
        {
            // Runs only when IsRequitedToUpdateColorsOfTriangle is set, and a null Context skips
            // the retint.
            if (IsRequitedToUpdateColorsOfTriangle)
            {
                var context = Context;
                if (context == null)
                {
                    return;
                }

                // Enabled uses the secondary button color and disabled uses the panel's disabled
                // color, applied as the arrow image's tint list.
                var tintColor = context.Resources.GetColorStateList(enabled
                    ? Resource.Color.quick_trader_panel_secondary_button_color
                    : Resource.Color.quick_trade_panel_disabled_theme_button_color);
                ImageViewCompat.SetImageTintList(TrendDirectionImageView, tintColor);
            }
        }

        protected override void OnTrendDirectionChanged(TrendDirection value)
        {
            base.OnTrendDirectionChanged(value);

            // A trend change swaps the background first and then updates the arrow.
            UpdateBackground();

            UpdateTrendDirectionImageView();
        }

        private void UpdateTrendDirectionImageView()
        {
            // Undefined hides the arrow. Any value other than Up loads the down arrow, which stays
            // hidden for Undefined.
            TrendDirectionImageView.Visibility =
                TrendDirection == TrendDirection.Undefined ? ViewStates.Gone : ViewStates.Visible;
            TrendDirectionImageView.SetImageResource(TrendDirection == TrendDirection.Up
                ? Resource.Drawable.ic_up_arrow
                : Resource.Drawable.ic_down_arrow);
        }

        protected override void OnHasPriceChanged()
        {
            base.OnHasPriceChanged();
            // Gone removes the price from the layout instead of leaving an empty slot.
            PriceTextView.Visibility = HasPrice ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void OnQuoteChanged()
        {
            base.OnQuoteChanged();

            // Uses the quick-trade quote format, not the one used by the standard trade button.
            PriceTextView.TextFormatted =
                (ICharSequence) QuickTradeModeQuoteToFormattedStringConverter.Instance.Convert(Quote);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Subscribed on attach and removed on detach, so a reattached view holds exactly one
            // subscription.
            TradeButton.Click += OnTradeButtonClick;
        }

        private void OnTradeButtonClick(object sender, EventArgs eventArgs)
        {
            // Re-raises the inner button's click as a click of this view, so listeners set on this
            // view receive it.
            PerformClick();
        }

        protected override void OnTradeSideChanged()
        {
            base.OnTradeSideChanged();
            // Repositions the controls first, then sets the text; both follow TradeSide.
            AdjustControlsPosition();
            UpdateTradeSideText();
        }

        public void UpdateTradeSideText()
        {
            string text = TradeSide == TradeSide.Buy
                    ? LocalizedStrings.MobileStrings.Buy
                    : LocalizedStrings.MobileStrings.Sell;
            // Padding gives the Buy and Sell titles the same number of characters.
            TradeSideTextView.Text = MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(text);
        }

        private static string MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(string titleText)
        {
            // lengthDelta is how many characters the title lacks against the longer title; figure
            // spaces (U+2007) are added alternately after and before it. Example: a 3-character
            // Buy and a 6-character Sell give delta 3, reduced to 2, so Buy gets one space at each
            // end and ends with 5 characters. An odd delta loses one so the padding stays
            // balanced, and the longer title gets none.
            int lengthDelta = System.Math.Max(LocalizedStrings.MobileStrings.Buy.Length, LocalizedStrings.MobileStrings.Sell.Length) - titleText.Length;
            if (lengthDelta % 2 != 0)
            {
                lengthDelta -= 1;
            }
            for (int i = 0; i < lengthDelta; i++)
            {
                if (i % 2 == 0)
                {
                    titleText += "\u2007";
                }
                else
                {
                    titleText = "\u2007" + titleText;
                }
            }
            return titleText;
        }

        protected override void OnDetachedFromWindow()
        {
            // Undoes the subscriptions made in the constructor and on attach, and frees the native
            // path before the base detach runs.
            TradeButton.Click -= OnTradeButtonClick;
            TradeButton.LayoutChange -= TradeButtonOnLayoutChange;
            _path?.Dispose();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Each property runs FindViewById on every access; nothing is cached.
        /// </summary>
        private Button TradeButton => FindViewById<Button>(Resource.Id.tradeButton);
        private ImageView TrendDirectionImageView => FindViewById<ImageView>(Resource.Id.TrendDirectionImageView);
        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.tradeSideTextView);
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.priceTextView);
    }
}
