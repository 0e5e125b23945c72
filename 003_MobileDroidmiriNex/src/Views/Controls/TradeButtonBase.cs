/*
 * Base for the trade buttons: holds trend direction, trade side, price visibility and quote, and
 * after each change calls an empty virtual hook so subclasses can redraw. The hasPrice,
 * hasTrendDirectionIndicator and trendDirectionIndicatorGravity attributes are read once in the
 * constructor.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TradeButtonBase : FrameLayout, IEnableControl
    {
        private bool _hasPrice;
        private Quote? _quote;
        private TradeSide _tradeSide;
        private TrendDirection _trendDirection;

        protected TradeButtonBase(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Indices 0, 1 and 2 follow the order of this array, and the using block releases the
            // attribute set once it has been read.
            using (var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs,
                new[]
                {
                    Resource.Attribute.hasPrice,
                    Resource.Attribute.hasTrendDirectionIndicator,
                    Resource.Attribute.trendDirectionIndicatorGravity
                }))
            {
                // Defaults are price shown, no indicator and gravity 0. The field is set directly
                // rather than through HasPrice, so no hook runs before the subclass constructors
                // have inflated their views.
                _hasPrice = styledAttributes.GetBoolean(0, true);
                HasTrendDirectionIndicator =
                    styledAttributes.GetBoolean(1, false);
                TrendDirectionIndicatorGravity =
                    styledAttributes.GetInt(2, 0);
            }
        }

        protected int TrendDirectionIndicatorGravity { get; }
        protected bool HasTrendDirectionIndicator { get; }

        public TrendDirection TrendDirection
        {
            get => _trendDirection;
            // Unlike HasPrice and Quote, this setter calls the hook even when the value is
            // unchanged, so assigning the same trend forces a refresh.
            set
            {
                _trendDirection = value;
                OnTrendDirectionChanged(value);
            }
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            set
            {
                // Every assignment reaches OnTradeSideChanged, including one that repeats the
                // current side.
                _tradeSide = value;
                OnTradeSideChanged();
            }
        }

        public bool HasPrice
        {
            get => _hasPrice;
            set
            {
                // Equal values return early, so the hook runs only on a real change.
                if (HasPrice.Equals(value))
                {
                    return;
                }

                _hasPrice = value;
                OnHasPriceChanged();
            }
        }

        public Quote? Quote
        {
            get => _quote;
            set
            {
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;
                OnQuoteChanged();
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // The base state is updated before the hook, so overrides that read Enabled see
                // the new value; the hook runs on every assignment.
                base.Enabled = value;
                OnEnabledChanged();
            }
        }

        protected virtual void OnEnabledChanged()
        {
        }

        protected virtual void OnTrendDirectionChanged(TrendDirection value)
        {
        }

        protected virtual void OnQuoteChanged()
        {
        }

        protected virtual void OnHasPriceChanged()
        {
        }

        protected virtual void OnTradeSideChanged()
        {
        }
    }
}
