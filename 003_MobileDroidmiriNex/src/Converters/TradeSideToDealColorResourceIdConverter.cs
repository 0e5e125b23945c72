/*
 * Gives the deal color resource id for a trade side through the ToColorId extension, and the
 * binding parameter is unused.
 */
using Common.Domain.Traders;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToDealColorResourceIdConverter : ValueConverter<TradeSide, int>
	{
		public static readonly TradeSideToDealColorResourceIdConverter Instance = new TradeSideToDealColorResourceIdConverter();

		protected override int TypedConvert(TradeSide value, object parameter)
		{
			return value.ToColorId();
		}
	}
}
