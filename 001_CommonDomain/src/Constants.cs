using Common.Domain.Copy;
using Common.Domain.Notification;
using Common.Domain.Orders.OrderExpiration;
using Common.Domain.Symbols.PriceDigits;

namespace Common.Domain
{
    /// <summary>
    /// Shared trading defaults and limits.
    /// </summary>
    public static class Constants
    {
        public const string ApplicationName = "miriNex";

        /// <summary>
        /// Offset in minutes which should be added during pending order expiration time handling.
        /// </summary>
        public const int PendingOrderExpirationTimeDifferenceMinutes = 12;
        /// <summary>
        /// Lower bound, in minutes, for the pending order expiration offset.
        /// </summary>
        public const int PendingOrderExpirationMinTimeDifferenceMinutes = 1;
        /// <summary>
        /// Validation of protection pips rejects values below this.
        /// </summary>
        public const int ProtectionViewModelPipsValidatorMinValue = 0;

        /// <summary>
        /// Default value for MAX digits after dot.
        /// </summary>
        public const int DefaultMaxDigitsAfterDot = 2;

        /// <summary>
        /// Constraint value for MAX digits after dot.
        /// </summary>
        public const int MaxDigitsAfterDotConstraint = 27;

        /// <summary>
        /// MAX pips precision for sizing with <see cref="PriceDigitsPrecision.Pips"/> base.
        /// </summary>
        public const int MaxPipsPrecision = 6;

        /// <summary>
        /// Default value for notification price coordinate step size.
        /// </summary>
        public static readonly decimal DefaultPriceCoordinateStepSize = 0.01m;

        /// <summary>
        /// Upper limit on the number of favorite chart frame periods.
        /// </summary>
        public const int MaxFavoriteChartFramePeriods = 20;

        /// <summary>
        /// The limits are symmetric, at ±92233720368. Values outside this range are treated as
        /// unsupported.
        /// </summary>
        public const long MinSupportedNumericValue = -92233720368L;
        public const long MaxSupportedNumericValue = 92233720368L;
        private const int MaxProtoMoneyCapacity = 100;
        private const int MaxPossibleLotSizeCapacity = 1000000;
        /// <summary>
        /// Take profit must be at least 0.1 pips, and stop loss at most -0.1 pips, so that neither
        /// can sit at zero.
        /// </summary>
        public static readonly decimal MinimumPipsForTakeProfit = 0.1m;
        public static readonly decimal MaximumPipsForStopLoss = -0.1m;
        public static readonly decimal MinimumPipsForMarketRange = 0m;
        public static readonly decimal TakeProfitDefaultPips = 15m;
        public static readonly decimal DefaultSlippageInPips = 5m;

        /// <summary>
        /// This value is used to set the default PIPs value for protection, depending on the symbol price.
        /// </summary>
        public const int OffsetForDefaultValuePips = 10;

        /// <summary>
        /// Upper limit, in characters, for a trading account name.
        /// </summary>
        public const int TradingAccountMaximumAccountNameLength = 200;

        /// <summary>
        /// These are single characters kept as strings so they can be concatenated directly. NDash
        /// and MDash are distinct from the ASCII Dash.
        /// </summary>
        public const string NonBreakingSpace = "\u00A0";
        public const string ZeroWidthSpace = "\u200B";
        public const string Dash = "-";
        public const string NDash = "–";
        public const string MDash = "—";
        public const string Ellipsis = "...";
        /// <summary>
        /// Logged messages are limited to this many bytes.
        /// </summary>
        public const int MaxBytesOfMessageToLog = 200;

        public const string Re = "Re";
        public const string Ra = "Ra";
        public const string H = "H";
    }
}
