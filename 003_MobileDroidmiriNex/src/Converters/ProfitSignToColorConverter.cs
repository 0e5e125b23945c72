/*
 * Maps a position's profit sign to a color resource id. Positive and Negative each get their own
 * color, and any other sign falls through to milongrene.
 */
using Common.Domain.Trading.Positions;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ProfitSignToColorConverter : ValueConverter<ProfitSign, Int32>
	{
		public static readonly ProfitSignToColorConverter Instance = new ProfitSignToColorConverter();

		private ProfitSignToColorConverter()
		{
		}

		protected override Int32 TypedConvert(ProfitSign value, Object parameter)
		{
			switch (value)
			{
				case ProfitSign.Positive:
					return Resource.Color.positive_value;
				case ProfitSign.Negative:
					return Resource.Color.negative_value;
			}

			return Resource.Color.milongrene;
		}
	}
}
