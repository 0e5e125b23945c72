/*
 * Maps toolbar menu item kinds to drawable ids. It shares the TabToolbarItemKind enum with
 * TabToolbarItemKindToImageConverter but covers a different subset, partly with different icons.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ToolbarMenuItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
	{
		public static readonly ToolbarMenuItemKindToImageConverter Instance = new ToolbarMenuItemKindToImageConverter();

		private ToolbarMenuItemKindToImageConverter()
		{
		}

		protected override int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
		{
			switch (toolbarItemKind)
			{
				// LimitOrder returns common_ic_head, which is also Profile's icon.
				case TabToolbarItemKind.LimitOrder:
					return Resource.Drawable.common_ic_head;

				case TabToolbarItemKind.Stop:
					return Resource.Drawable.common_ic_stop;

				case TabToolbarItemKind.Filter:
					return Resource.Drawable.common_ic_filter;

				case TabToolbarItemKind.Close:
					return Resource.Drawable.common_ic_x;

				// AddFunds maps to common_ic_money here, while the tab toolbar converter gives the
				// same kind copy_add_plus.
				case TabToolbarItemKind.AddFunds:
					return Resource.Drawable.common_ic_money;

				case TabToolbarItemKind.Date:
					return Resource.Drawable.common_ic_calendar;

				case TabToolbarItemKind.Chart:
					return Resource.Drawable.common_ic_chart;

				case TabToolbarItemKind.Withdraw:
					return Resource.Drawable.common_ic_withdraw;

				case TabToolbarItemKind.Profile:
					return Resource.Drawable.common_ic_head;

				// Kinds without a case, such as Symbols or Help, throw ArgumentException carrying
				// the kind's name.
				default:
					throw new ArgumentException(toolbarItemKind.ToString());
			}
		}
	}
}
