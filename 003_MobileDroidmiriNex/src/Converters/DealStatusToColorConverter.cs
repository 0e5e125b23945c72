/*
 * Android version of the deal status color converter. It passes the positive-value and bad-news
 * color resource ids to the shared base and exposes one shared instance.
 */
using Common.Domain.Trading.Deals;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class DealStatusToColorConverter : DealStatusToColorConverterBase<int>
	{
		public static readonly DealStatusToColorConverter Instance = new DealStatusToColorConverter(Resource.Color.positive_value, Resource.Color.bad_news);

		private DealStatusToColorConverter(int positiveColor, int negativeColor)
			: base(positiveColor, negativeColor)
		{
		}
	}
}
