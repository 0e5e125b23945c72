/*
 * Maps tab toolbar item kinds to the drawable resource ids of their icons. The switch covers a
 * fixed set of kinds: several kinds share a drawable, and any kind not listed throws.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TabToolbarItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
	{
		public static readonly TabToolbarItemKindToImageConverter Instance = new TabToolbarItemKindToImageConverter();

		private TabToolbarItemKindToImageConverter()
		{
		}

		protected override int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
		{
			// EditSymbols and ConfirmEditSymbols return the same edit icon, so the image alone
			// does not distinguish the two.
			switch (toolbarItemKind)
			{
				case TabToolbarItemKind.Profile:
					return Resource.Drawable.common_ic_head;

				case TabToolbarItemKind.Symbols:
					return Resource.Drawable.common_ic_search;

				case TabToolbarItemKind.EditSymbols:
					return Resource.Drawable.common_ic_edit;

				case TabToolbarItemKind.ConfirmEditSymbols:
					return Resource.Drawable.common_ic_edit;

				case TabToolbarItemKind.Personalize:
					return Resource.Drawable.common_ic_personalize;

				case TabToolbarItemKind.Help:
					return Resource.Drawable.common_ic_help;

				case TabToolbarItemKind.Settings:
					return Resource.Drawable.common_ic_setting;

				case TabToolbarItemKind.Close:
					return Resource.Drawable.common_ic_x;

				case TabToolbarItemKind.ClearFilter:
					return Resource.Drawable.common_ic_lens;

				case TabToolbarItemKind.Sort:
					return Resource.Drawable.common_ic_sort;

				// StartCopying, StopCopying and AddFunds use copy_ drawables rather than the
				// common_ic_ set.
				case TabToolbarItemKind.StartCopying:
					return Resource.Drawable.copy_start;

				case TabToolbarItemKind.Checkmark:
					return Resource.Drawable.common_ic_check_list;

				case TabToolbarItemKind.Date:
					return Resource.Drawable.common_ic_calendar;

				case TabToolbarItemKind.PropertyList:
					return (Resource.Drawable.common_ic_y);

				case TabToolbarItemKind.Goto:
					return (Resource.Drawable.common_ic_target);

				case TabToolbarItemKind.StopCopying:
					return (Resource.Drawable.copy_stop);

				case TabToolbarItemKind.AddFunds:
					return Resource.Drawable.copy_add_plus;

				case TabToolbarItemKind.Chat:
					return Resource.Drawable.help_chat_selector;

				case TabToolbarItemKind.Tradehub6:
					return Resource.Drawable.common_ic_trade;

				// Any kind without a case throws ArgumentException carrying the kind's name. This
				// includes LimitOrder, Stop, Filter, Chart and Withdraw, which only
				// ToolbarMenuItemKindToImageConverter maps.
				default:
					throw new ArgumentException(toolbarItemKind.ToString());
			}
		}
	}
}
