/*
 * Checks the app's value converters one by one. These include visibility converters for booleans,
 * nulls, strings, equality and flags, and resource-id converters for trade sides, order types,
 * trends and statuses. Colour converters either read resources or take a colour as given, and
 * separate formatters produce quote and margin-level text. Most calls go through the local Convert
 * helper, while a few converters expose static Convert, Combine or ConvertStatic methods that are
 * called directly. The constructor runs before each test, so every test sees a live Application.
 */
using System;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Text.Style;
using Android.Views;
using Common.Domain.Copy.Followers;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;
using Common.Domain.Traders;
using Core.Binding.Converters;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Xunit;
using CoreColor = Core.Framework.Extension.System.Color;

namespace Mobile.Tests.App.Converters
{
    public class ConvertersTests
    {
        public ConvertersTests()
        {
            // The converters read colours and values from the application's resources.
            _ = new Application();
        }

        /// <summary>
        /// Calls the untyped Convert with TTo as the target type and no culture. The parameter
        /// defaults to null, and the flag test relies on that default.
        /// </summary>
        private static object Convert<TFrom, TTo>(ValueConverter<TFrom, TTo> converter, object value, object parameter = null)
        {
            return converter.Convert(value, typeof(TTo), parameter, null);
        }

        [Fact]
        public void BooleansShowOrHideWithGoneOrInvisible()
        {
            Assert.Equal(ViewStates.Visible, Convert(TrueToVisibleFalseToGoneConverter.Instance, true));
            Assert.Equal(ViewStates.Gone, Convert(TrueToVisibleFalseToGoneConverter.Instance, false));
            Assert.Equal(ViewStates.Invisible, Convert(TrueToVisibleFalseToInvisibleConverter.Instance, false));
            // This converter counts null as true, so null hides the view and false shows it.
            Assert.Equal(ViewStates.Gone, Convert(TrueOrNullToInVisibleFalseToVisibleConverter.Instance, null));
            Assert.Equal(ViewStates.Visible, Convert(TrueOrNullToInVisibleFalseToVisibleConverter.Instance, false));
        }

        [Fact]
        public void NullHidesAndConvertingBackLeavesTheSource()
        {
            Assert.Equal(ViewStates.Gone, Convert(NullToGoneNotNullToVisibleConverter.Instance, null));
            Assert.Equal(ViewStates.Visible, Convert(NullToGoneNotNullToVisibleConverter.Instance, new object()));
            // ConvertBack returns UnsetValue, which makes a two-way binding leave the source
            // unchanged.
            Assert.Same(BindingConstant.UnsetValue, NullToGoneNotNullToVisibleConverter.Instance.ConvertBack(ViewStates.Gone, typeof(object), null, null));
        }

        [Fact]
        public void EmptyStringsHideButOnlyOneConverterTakesWhitespaceForEmpty()
        {
            Assert.Equal(ViewStates.Gone, Convert(NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance, ""));
            // A single space is not empty for this converter, so the view stays visible.
            Assert.Equal(ViewStates.Visible, Convert(NullOrEmptyStringToInvisibleOtherwiseVisibleConverter.Instance, " "));
            // This converter treats whitespace as empty, and it answers Gone rather than
            // Invisible.
            Assert.Equal(ViewStates.Gone, Convert(StringEmptyToInvisibleConverter.Instance, " "));
        }

        [Fact]
        public void EqualityComparesBoxedValuesWithTheParameter()
        {
            Assert.Equal(ViewStates.Visible, Convert(EqualToVisibleNotEqualToGoneConverter.Instance, TradeSide.Sell, TradeSide.Sell));
            // Sell compared with a Buy parameter is unequal, so this converter answers Invisible.
            Assert.Equal(ViewStates.Invisible, Convert(EqualToVisibleNotEqualToInvisibleConverter.Instance, TradeSide.Sell, TradeSide.Buy));
        }

        [Fact]
        public void FlagsShowWhenTheValueHasTheParameterFlag()
        {
            // The value holds two flags: Method is one of them and Field is not.
            var value = AttributeTargets.Class | AttributeTargets.Method;

            Assert.Equal(ViewStates.Visible, Convert(HasFlagToVisibleOtherwiseToGoneConverter.Instance, value, AttributeTargets.Method));
            Assert.Equal(ViewStates.Gone, Convert(HasFlagToVisibleOtherwiseToGoneConverter.Instance, value, AttributeTargets.Field));
            // With no parameter there is no flag to test against, and the converter throws
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Convert(HasFlagToVisibleOtherwiseToGoneConverter.Instance, value));
        }

        [Fact]
        public void TradeSideAndOrderTypePickImagesAndColours()
        {
            Assert.Equal(Resource.Drawable.chart_red_market, Convert(TradeSideToImageIdConverter.Instance, TradeSide.Sell));
            Assert.Equal(Resource.Drawable.chart_red_stop_limit, Convert(TradeSideAndOrderTypeToImageIdConverter.Instance, new TradeSideAndOrderType(TradeSide.Sell, OrderType.StopLimit)));
            Assert.Equal(Resource.Drawable.chart_blue_market, Convert(TradeSideAndOrderTypeToImageIdConverter.Instance, new TradeSideAndOrderType(TradeSide.Buy, OrderType.Market)));
            // When disabled, a Buy side gets the secondary text colour.
            Assert.Equal(Resource.Color.text_icon_secondary, TradeSideToColorResourceIdConverter.Convert(TradeSide.Buy, enabled: false));
        }

        [Fact]
        public void TrendDirectionPicksColourSignAndTheme()
        {
            Assert.Equal(Resource.Color.label_default, Convert(TrendDirectionToColorConverter.Instance, TrendDirection.Equal));
            Assert.Equal("▼", Convert(TrendDirectionToSymbolConverter.Instance, TrendDirection.Down));
            // A null trend with enabled true still picks the up theme, while disabled picks the
            // disabled theme even for Down.
            Assert.Equal(Resource.Style.MiriNexTheme_TrendUp, TrendDirectionToThemeConverter.Convert(null, true));
            Assert.Equal(Resource.Style.MiriNexTheme_DefaultThemeDisabled, TrendDirectionToThemeConverter.Convert(TrendDirection.Down, false));
        }

        [Fact]
        public void StatusEnumsPickTheirImagesAndColours()
        {
            Assert.Equal(Resource.Drawable.ic_rotate, Convert(CopyingStatusToImageIdConverter.Instance, CopyingStatus.Stopping));
            Assert.Equal(Resource.Drawable.status_inactive_64, Convert(SymbolStateToImageIdConverter.Instance, SymbolState.MarketBreak));
            Assert.Equal(Resource.Color.appColorNegative, FollowerStatusToResourceColorIdCombiner.Instance.Combine(FollowerStatus.Pending, true));
            // An enum value outside the defined ones throws ArgumentOutOfRangeException rather
            // than falling back to some image.
            Assert.Throws<ArgumentOutOfRangeException>(() => Convert(CopyingStatusToImageIdConverter.Instance, (CopyingStatus)99));
        }

        [Fact]
        public void ColoursComeFromResourcesOrTheSharedColour()
        {
            // Disabled ignores the given colour resource, while Enabled resolves it. Both results
            // are compared as ARGB ints.
            Assert.Equal(unchecked((int)0xFF6B7079), SymbolStateToTextColorConverter.ConvertStatic(SymbolState.Disabled, Resource.Color.trade_red).ToArgb());
            Assert.Equal(unchecked((int)0xFFF23D4F), SymbolStateToTextColorConverter.ConvertStatic(SymbolState.Enabled, Resource.Color.trade_red).ToArgb());
            // A shared colour passes through with its alpha, red, green and blue kept as given.
            Assert.Equal(unchecked((int)0x80102030), SymbolStateToTextColorConverter.ConvertStatic(SymbolState.Enabled, CoreColor.FromArgb(0x80, 0x10, 0x20, 0x30)).ToArgb());
            // With no colour given, the result is black.
            Assert.Equal(Color.Black, SymbolStateToTextColorConverter.ConvertStatic(SymbolState.Enabled));
            // A string is neither a resource id nor a colour, so the call throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => SymbolStateToTextColorConverter.ConvertStatic(SymbolState.Enabled, "red"));
            Assert.Equal(unchecked((int)0xFF2D7FF9), ((Color)CopyingStatusToMenuTitleColorCombiner.Instance.Combine(CopyingStatus.Enabled, false)).ToArgb());
        }

        [Fact]
        public void QuotesGetTheirPipsInASmallerSpan()
        {
            // 1.2345 with five digits is written as 1.23450, and the spans checked below mark its
            // last two digits.
            var text = QuoteToFormattedStringConverter.Instance.Convert(new Quote(1.2345m, new DigitsInfo(5, 2)));
            var spans = text.GetSpans(0, text.Length(), Java.Lang.Class.FromType(typeof(AbsoluteSizeSpan))).Cast<AbsoluteSizeSpan>()
                .Select(s => (s.Size, text.GetSpanStart(s), text.GetSpanEnd(s)));

            Assert.Equal("1.23450", text.ToString());
            // Characters 0 to 5, "1.234", get size 16, and characters 5 to 7, "50", get the
            // smaller size 12.
            Assert.Equal(new[] { (16, 0, 5), (12, 5, 7) }, spans);
            // A null quote shows a dash here, while the market-depth formatter gives an empty
            // string for null.
            Assert.Equal("-", Convert(QuoteToFormattedStringConverter.Instance, null));
            Assert.Equal("", MarketDepthQuoteToFormattedStringConverter.Instance.Convert(null).ToString());
        }

        [Fact]
        public void MarginLevelsAreWrittenInPercentWithTheirHint()
        {
            Assert.Equal("50%", Convert(MarginLevelToStringConverter.Instance, new MarginLevel(50, "Stop out")));
            Assert.Equal("50% (Stop out)", Convert(MarginLevelToStringWithHintConverter.Instance, new MarginLevel(50, "Stop out")));
            // Without a hint, no parentheses are added.
            Assert.Equal("100%", Convert(MarginLevelToStringWithHintConverter.Instance, new MarginLevel(100, null)));
        }
    }
}
