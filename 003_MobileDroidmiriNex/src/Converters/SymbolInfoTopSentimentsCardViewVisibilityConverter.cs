/*
 * Shows the top sentiments card only in the OnlyPercentageOverview mode and collapses it in every
 * other mode.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolInfoTopSentimentsCardViewVisibilityConverter : ValueConverter<SymbolSentimentVisibility, ViewStates>
	{
		public static readonly SymbolInfoTopSentimentsCardViewVisibilityConverter Instance = new SymbolInfoTopSentimentsCardViewVisibilityConverter();

		private SymbolInfoTopSentimentsCardViewVisibilityConverter()
		{
		}

		protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
		{
			// The bottom-card converter shows its card only for OnlyDataView, so for any one value
			// at most one of the two cards is visible.
			return value == SymbolSentimentVisibility.OnlyPercentageOverview ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
