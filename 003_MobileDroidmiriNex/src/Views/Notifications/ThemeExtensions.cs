/*
 * Maps a Theme to fixed foreground colors: Light gets a black-based color and any other theme a
 * white-based one. The secondary color has a lower alpha than the primary.
 */
using System;
using Android.Graphics;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.miriNex.Views.Notifications
{
	/// <summary>
	/// Temporary theme extensions.
	/// </summary>
	public static class ThemeExtensions
	{
		[Obsolete]
		public static Color ToFG_SecondaryColor(this Theme theme)
		{
			if (theme == Theme.Light)
				return Color.ParseColor("#8A000000");
			return Color.ParseColor("#99FFFFFF");
		}
		
		[Obsolete]
		public static Color ToFG_PrimaryColor(this Theme theme)
		{
			if (theme == Theme.Light)
				return Color.ParseColor("#DE000000");
			return Color.ParseColor("#DEFFFFFF");
		}
	}
}
