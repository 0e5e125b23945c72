/*
 * Builds the navigation header: an account selector and id and header text, plus either a
 * create-account button or a user name with a manage-accounts area. The broker flag decides which.
 * The same flag, read from the build configuration, picks both the layout in LayoutId and the
 * binding branch in CreateBindings, so the two stay consistent. Bindings shared by both layouts
 * are created first, then the branch for the chosen layout adds its own.
 */
namespace Mobile.Droid.miriNex.Views.Main
{
    using Account.ManageAccounts;
    using AndroidX.ConstraintLayout.Widget;
    using Core.Binding.BindingContext;
    using Core.Framework.Extension.Extensions;
    using Common.Domain.Application.Configuration;

    using Mobile.Droid.Infrastructure.Views;
    using Mobile.LocalizedStrings;
    using System.Linq;
    using Mobile.ViewModels.Apps.Menu;
    using Mobile.Droid.miriNex.Views.Controls;
    using System.Linq.Expressions;
    using Mobile.Droid.miriNex.Extensions;
    using Android.Runtime;
    using Android.Widget;
    using Android.Content;
    using Android.Util;
    using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
    using Android.Views;

    /// <summary>
    /// Registered under a fixed Java name so layout XML can refer to this view as
    /// mirinex.NavigationHeaderView.
    /// </summary>
    [Register("mirinex.NavigationHeaderView")]
    public class NavigationHeaderView: BindableView<NavigationHeaderView, INavigationHeaderViewModel>
    {
        public override InflatePriority InflatePriority { get; } = InflatePriority.VeryHigh;

        public NavigationHeaderView(Context context, IAttributeSet attrs): base(context, attrs)
        {
        }

        protected override int LayoutId => IsElronexLayout ? Resource.Layout.layout_navigation_header_lgc_view :Resource.Layout.layout_navigation_header_view;

        /// <summary>
        /// Static and read again on each access, so LayoutId and CreateBindings agree as long as
        /// the build configuration keeps returning the same value.
        /// </summary>
        private static bool IsElronexLayout => ((IBuildConfiguration)DroidBuildConfiguration.Instance).IsElronexBroker;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<NavigationHeaderView, INavigationHeaderViewModel> bindingSet)
        {
            LinkedTradersList.ItemTemplateSelector = new LinkedAccountsSelectorTemplateSelector();
            bindingSet
                .BindComboBoxWithMultipleLayouts(LinkedTradersList,
                    vm => vm.LinkedAccountsSelectorViewModel.Accounts,
                    vm => vm.LinkedAccountsSelectorViewModel.CurrentAccount)
                .BindText(MiriNexIdTextView, vm => vm.CurrentCIdDetailsViewModel.MiriNexId)
                .BindText(HeaderTextView, vm => vm.CurrentCIdDetailsViewModel.NavigationHeaderText)
                .BindClick(LogoImageView, vm => vm.TroubleshootingClickCommand);
            
            // The early return leaves UserNameTextView and ManageAccountsGroup untouched for this
            // layout, so they are never looked up there.
            if (IsElronexLayout)
            {
                bindingSet.BindClickAndEnabilityIgnoreQuickClick(CreateAccountButton, vm => vm.OpenAccountCommand);
                return;
            }

            bindingSet.BindText(UserNameTextView, vm => vm.CurrentCIdDetailsViewModel.UserName);
    
            // A ConstraintLayout Group only lists view ids, so each referenced id is resolved to
            // its view and given the same click binding. Tapping any member of the group runs
            // ShowManageAccountsCommand.
            ManageAccountsGroup.GetReferencedIds()
                .Select(FindViewById)
                .ForEach(view => bindingSet.BindClick(view, vm => vm.ShowManageAccountsCommand));
        }

        private TextView MiriNexIdTextView => FindViewById<TextView>(Resource.Id.mirinex_id);
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.header_text);
        private ComboBoxWithMultipleLayouts LinkedTradersList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.combo_box_mirinex_id);
        private TextView UserNameTextView => FindViewById<TextView>(Resource.Id.user_name_text);
        private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.manage_accounts_group);
        private ImageView LogoImageView => FindViewById<ImageView>(Resource.Id.logo_image);
        private View CreateAccountButton => FindViewById(Resource.Id.create_account_button);
    }
}
