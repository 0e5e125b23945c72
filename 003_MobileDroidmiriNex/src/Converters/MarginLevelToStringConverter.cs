/*
 * Formats a margin call alert level as text with a percent sign by delegating to the
 * ToStringWithPercent extension, through one shared instance.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class MarginLevelToStringConverter : ValueConverter<MarginLevel, string>
	{
		public static readonly MarginLevelToStringConverter Instance = new MarginLevelToStringConverter();

		private MarginLevelToStringConverter()
		{
		}
		
		protected override string TypedConvert(MarginLevel value, object parameter)
		{
			return value.ToStringWithPercent();
		}
	}
}
