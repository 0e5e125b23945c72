/*
 * Maps recycler items to view types. An item's runtime type selects a view kind, and the kind,
 * passed around as an int, selects a layout id and a view holder factory. Subclasses must override
 * all three dictionaries; the defaults are null, so a missing override fails on first use.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class TemplateSelectorBase<TViewKind> : IExtendedTemplateSelector, IMvxTemplateSelector where TViewKind : struct
    {
        protected delegate MvxRecyclerViewHolder ViewHolderFactory(View view, IMvxAndroidBindingContext context);

        protected virtual Dictionary<TViewKind, int> ViewKindToLayoutIdDictionary { get; } = null!;

        protected virtual Dictionary<TViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } =
            null!;

        protected virtual Dictionary<Type, TViewKind> DataContextToViewKindDictionary { get; } = null!;

        public int GetItemViewType(object item)
        {
            // The double cast requires TViewKind to be an enum backed by int; any other type
            // throws InvalidCastException on unboxing.
            return (int) (object) GetItemKind(item);
        }

        public int GetItemLayoutId(int intItemViewKind)
        {
            var itemViewKind = (TViewKind) (object) intItemViewKind;
            // A kind with no entry in the dictionary throws KeyNotFoundException; the same holds
            // for the factory lookup below.
            return ViewKindToLayoutIdDictionary[itemViewKind];
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int intItemViewKind)
        {
            var itemViewKind = (TViewKind) (object) intItemViewKind;
            return ViewKindToViewHolderFactoryDictionary[itemViewKind].Invoke;
        }

        protected virtual TViewKind GetItemKind(object item)
        {
            var dataType = item.GetType();
            // The first assignable entry wins. An item that matches both a base type and a derived
            // type therefore gets whichever entry the dictionary enumerates first.
            foreach (var (sourceType, value) in DataContextToViewKindDictionary)
            {
                if (sourceType.IsAssignableFrom(dataType))
                {
                    return value;
                }
            }

            throw new InvalidOperationException($"DataContextToViewKindDictionary doesn't contain kind for {dataType}");
        }
    }
}
