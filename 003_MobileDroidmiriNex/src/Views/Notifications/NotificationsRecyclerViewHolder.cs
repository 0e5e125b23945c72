/*
 * Binds one row of the notification queue to an INotificationsQueueViewModel. The title and
 * description come from CurrentNotification and their colors from Theme. Tapping the row runs
 * CloseCommand, whose availability also sets whether the row is enabled.
 */
using Android.Views;
using Android.Widget;
using Common.Domain.Application.Themes;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;

namespace Mobile.Droid.miriNex.Views.Notifications
{
    public sealed class NotificationsRecyclerViewHolder : BaseRecyclerViewHolder<INotificationsQueueViewModel>
    { 
        public NotificationsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

        public static int LayoutId => Resource.Layout.notification_item_view;
        
		/// <summary>
		/// Looked up with FindViewById on each access and not cached.
		/// </summary>
		private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.notification_title);

		private TextView DescriptionTextView => this.FindViewById<TextView>(Resource.Id.notification_description);

	    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<INotificationsQueueViewModel>, INotificationsQueueViewModel> bindingSet)
	    {
		    bindingSet.BindText(TitleTextView, vm => vm.CurrentNotification.Caption)
			    .BindText(DescriptionTextView, vm => vm.CurrentNotification.Description)
			    .BindClickAndEnability(ItemView, model => model.CloseCommand);


		    // The title uses the primary and the description the secondary foreground color; both
		    // are applied again on every Theme change.
		    bindingSet.BindOneWay(
			    DescriptionTextView, (v, value) => v.SetTextColor(value.ToFG_SecondaryColor()),
			    vm => vm.Theme)
			    .BindOneWay(
				    TitleTextView, (v, value) => v.SetTextColor(value.ToFG_PrimaryColor()), vm => vm.Theme);

	    }
    }
}
