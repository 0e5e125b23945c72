/*
 * Picks the row layout and holder for the account switcher's list through three lookup tables. An
 * item's type gives its view kind, and the view kind gives both the layout and the factory for the
 * holder.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.Menu;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// The rows of the account switcher: the accounts linked to the user's CId.
    /// </summary>
    public sealed class LinkedAccountsSelectorTemplateSelector : TemplateSelectorBase<LinkedAccountsSelectorTemplateSelector.ViewKind>
    {
        /// <summary>
        /// Only one kind exists, so every row is a linked-account row.
        /// </summary>
        public enum ViewKind
        {
            LinkedAccount
        }

        /// <summary>
        /// Uses the row holder's static layout id, so the inflated layout and the holder stay
        /// paired.
        /// </summary>
        protected override Dictionary<ViewKind, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<ViewKind, int>
        {
            { ViewKind.LinkedAccount, LinkedAccountRowViewHolder.LayoutId }
        };

        /// <summary>
        /// Builds the holder around the inflated view and the binding context it is given.
        /// </summary>
        protected override Dictionary<ViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new Dictionary<ViewKind, ViewHolderFactory>
        {
            { ViewKind.LinkedAccount, (view, context) => new LinkedAccountRowViewHolder(view, context) }
        };

        /// <summary>
        /// The lookup is by item type, so a new kind of row needs entries in all three tables.
        /// </summary>
        protected override Dictionary<Type, ViewKind> DataContextToViewKindDictionary { get; } = new Dictionary<Type, ViewKind>
        {
            { typeof(LinkedAccountItemViewModel), ViewKind.LinkedAccount }
        };
    }
}
