/*
 * Shows a follower's copying-status text in a list header and colors that text from the follower's
 * state. Holders are built only through the static factory, which constructs the holder and then
 * calls Initialize. CreateBindings binds the header TextView twice: once for its text, and once
 * for its color, which is combined from two view-model properties.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class ActionMenuHeaderHolder : BaseListItemView<ActionMenuHeaderHolder, IFollowerViewModel>
	{
		private ActionMenuHeaderHolder(
			IMvxLayoutInflaterHolder layoutInflaterHolder
            , object dataContext
            , ViewGroup parent
			, int templateId)
			: base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		private TextView HeaderTextView => Content.FindViewById<TextView>(Resource.Id.follower_action_menu_header_textView);

		/// <summary>
		/// Construction and Initialize are kept together here because the constructor is private,
		/// so callers always receive a holder that is already initialized.
		/// </summary>
		public static ActionMenuHeaderHolder CreateAndInitialize(
            IMvxLayoutInflaterHolder layoutInflaterHolder
            , object dataContext
            , ViewGroup parent
			, int templateId)
		{
			var viewHolder = new ActionMenuHeaderHolder(layoutInflaterHolder, dataContext, parent, templateId);
			viewHolder.Initialize();
			return viewHolder;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActionMenuHeaderHolder, IFollowerViewModel> bindingSet)
		{
            base.CreateBindings(bindingSet);
             
            // One view takes two bindings. The text comes from CopyingStatusDescription. The color
            // is set through TextViewTextColorBinding, with the combiner turning CopyingStatus and
            // IsCollateralOver into one value, so a change to either property updates the color.
            bindingSet
	            .BindText(HeaderTextView, p => p.CopyingStatusDescription)
	            .Bind(HeaderTextView)
	            .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
	            .ByCombining(CopyingStatusToMenuTitleColorCombiner.Instance, p => p.CopyingStatus, p => p.IsCollateralOver);
        }
	}
}
