/*
 * Maps a title style to the text style resource for a spinner title, as a static helper rather
 * than a binding converter.
 */
using System;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TitleStyleToSpinnerTitleStyleIdConverter
	{
		public static int Convert(TitleStyle value)
		{
			switch (value)
			{
				case TitleStyle.Default: return Resource.Style.TextView_TitleH1Strong;
				case TitleStyle.OverlayEditorScreenLabel: return Resource.Style.TextView_Normal;
				// Any style other than Default or OverlayEditorScreenLabel throws
				// ArgumentOutOfRangeException.
				default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
