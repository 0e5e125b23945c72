/*
 * Formats a margin call alert level as text with its percent and hint by delegating to
 * ToStringWithPercentAndHint; MarginLevelToStringConverter gives only the percent.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MarginLevelToStringWithHintConverter : ValueConverter<MarginLevel, string>
	{
		public static readonly MarginLevelToStringWithHintConverter Instance = new MarginLevelToStringWithHintConverter();

		private MarginLevelToStringWithHintConverter()
		{
		}

		protected override string TypedConvert(MarginLevel value, object parameter)
		{
			return value.ToStringWithPercentAndHint();
		}
	}
}
