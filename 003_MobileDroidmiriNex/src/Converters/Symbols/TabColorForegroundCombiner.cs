/*
 * Picks a tab label's foreground color: the accent resource color when the tab is selected,
 * otherwise the configuration's half-transparent menu label color converted to an Android color.
 */
using Android.Graphics;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Converters.Symbols
{
	internal sealed class TabColorForegroundCombiner : ValueCombiner<bool, IChartColorConfiguration, Color>
	{
		private static TabColorForegroundCombiner _instance;
		
		public static TabColorForegroundCombiner Instance => _instance ?? (_instance = new TabColorForegroundCombiner());
		
		/// <summary>
		/// Resolved once when the type initializes, not on each call.
		/// </summary>
		public static readonly Color ActiveTabColor = ColorExtensions.ColorFromResourceId(Resource.Color.accent);
		
		protected override Color Convert(bool isSelected, IChartColorConfiguration configuration)
		{
			return isSelected
				? ActiveTabColor 
				: configuration.MenuLabelForeground_HalfTransparent.ToAndroidColor();
		}
	}
}
