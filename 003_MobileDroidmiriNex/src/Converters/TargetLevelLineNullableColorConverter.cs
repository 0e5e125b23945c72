/*
 * Turns a level color into an Android Color for target level lines: it takes the resource id from
 * TargetLevelLineColorConverter.GetColorId and resolves it with ColorFromResourceId.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TargetLevelLineNullableColorConverter : ValueConverter<TradingCentralLevelColor, Color?>
	{
		public static readonly TargetLevelLineNullableColorConverter Instance = new TargetLevelLineNullableColorConverter();

		/// <summary>
		/// The parameter is ignored, and the non-null color is returned wrapped in a nullable.
		/// </summary>
		protected override Color? TypedConvert(TradingCentralLevelColor value, object parameter)
		{
			return TargetLevelLineColorConverter
				.GetColorId(value)
				.ColorFromResourceId();
		}
	}
}
