using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// True when the bound value equals the converter parameter.
	/// </summary>
	public sealed class EqualsToBooleanConverter : ValueConverter<object, bool>
	{
		public static readonly EqualsToBooleanConverter Instance = new EqualsToBooleanConverter();

		private EqualsToBooleanConverter()
		{
		}

		protected override bool TypedConvert(object value, object parameter)
		{
			return Equals(value, parameter);
		}
	}
}
