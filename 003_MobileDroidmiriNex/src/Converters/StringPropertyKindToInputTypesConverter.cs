/*
 * Chooses the Android keyboard input type for an editable string property. Number gets the number
 * class, SingleLine and MultiLine get text with sentence capitalisation, Email gets the
 * email-address variation, and any other kind gets plain text.
 */
using Android.Text;
using Core.Binding.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StringPropertyKindToInputTypesConverter : ValueConverter<StringPropertyKind, InputTypes>
	{
		public static readonly StringPropertyKindToInputTypesConverter Instance = new StringPropertyKindToInputTypesConverter();

		private StringPropertyKindToInputTypesConverter()
		{
		}

		protected override InputTypes TypedConvert(StringPropertyKind value, object parameter)
		{
			switch (value)
			{
				case StringPropertyKind.Number:
					return InputTypes.ClassNumber;
				case StringPropertyKind.SingleLine:
					return InputTypes.ClassText | InputTypes.TextFlagCapSentences;
				case StringPropertyKind.MultiLine:
					// The flags combine with bitwise OR; MultiLine adds TextFlagMultiLine to the
					// same flags as SingleLine.
					return InputTypes.ClassText | InputTypes.TextFlagMultiLine | InputTypes.TextFlagCapSentences;
				case StringPropertyKind.Email:
					return InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
				default:
					return InputTypes.ClassText;
			}
		}
	}
}
