/*
 * Gives the shared template selector base the tables for profile section rows. A string property
 * view model becomes an editable text row, and a value property view model becomes a read-only
 * value row. Each kind is paired with its holder's layout id and with a lambda that builds that
 * holder from the inflated view and the binding context.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Rows.Templates;
using Mobile.Droid.miriNex.Views.Controls.Rows.Templates.ValueDetailsRow;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    /// <summary>
    /// The rows of a profile section: text fields and values shown as they are.
    /// </summary>
    public sealed class ProfilePropertiesTemplateSelector : TemplateSelectorBase<ProfilePropertiesTemplateSelector.ViewKind>
    {
        public enum ViewKind
        {
            EditableString,
            ValueDetails
        }

        protected override Dictionary<ViewKind, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<ViewKind, int>
        {
            { ViewKind.EditableString, EditableStringRowViewHolder.LayoutId },
            { ViewKind.ValueDetails, ValueDetailsRowViewHolder.LayoutId }
        };

        protected override Dictionary<ViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new Dictionary<ViewKind, ViewHolderFactory>
        {
            { ViewKind.EditableString, (view, context) => new EditableStringRowViewHolder(view, context) },
            { ViewKind.ValueDetails, (view, context) => new ValueDetailsRowViewHolder(view, context) }
        };

        /// <summary>
        /// These are keyed by concrete classes. A kind added to the enum also needs a layout entry
        /// and a factory entry above.
        /// </summary>
        protected override Dictionary<Type, ViewKind> DataContextToViewKindDictionary { get; } = new Dictionary<Type, ViewKind>
        {
            { typeof(StringPropertyViewModel), ViewKind.EditableString },
            { typeof(ValuePropertyViewModel), ViewKind.ValueDetails }
        };
    }
}
