/*
 * Shows the bottom sentiments card only in the OnlyDataView mode and collapses it in every other
 * mode.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolInfoBottomSentimentsCardViewVisibilityConverter : ValueConverter<SymbolSentimentVisibility, ViewStates>
	{
		public static readonly SymbolInfoBottomSentimentsCardViewVisibilityConverter Instance = new SymbolInfoBottomSentimentsCardViewVisibilityConverter();

		private SymbolInfoBottomSentimentsCardViewVisibilityConverter()
		{
		}

		protected override ViewStates TypedConvert(SymbolSentimentVisibility value, object parameter)
		{
			// The top-card converter shows its card only for OnlyPercentageOverview, so for any
			// one value at most one of the two cards is visible.
			return value == SymbolSentimentVisibility.OnlyDataView ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
