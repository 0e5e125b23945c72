/*
 * Returns full opacity (1.0) for an expanded item and the design system's half opacity otherwise.
 * The half value is read once from app resources when the type is first used.
 */
using Android.App;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class IsExpandedToOpacityConverter : ValueConverter<bool, float>
	{
		public static readonly IsExpandedToOpacityConverter Instance = new IsExpandedToOpacityConverter();

		private static readonly float _halfTransparentAlpha;

		static IsExpandedToOpacityConverter()
		{
			var alpha = new Android.Util.TypedValue();
			// If Resources is null, GetValue is skipped and the alpha is whatever a new TypedValue
			// holds.
			Application.Context.Resources?.GetValue(Resource.Dimension.__DesignSystem_Opacity_Half, alpha, true);
			_halfTransparentAlpha = alpha.Float;
		}
		
		private IsExpandedToOpacityConverter()
		{
		}

		protected override float TypedConvert(bool value, object parameter)
		{
			return value ? 1.0f : _halfTransparentAlpha;
		}
	}
}
