/*
 * Configures a MaterialBindableSpinnerAdapter to show each item as plain text produced by a
 * converter.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Extensions;

public static class MaterialBindableSpinnerAdapterExtensions
{
    public static void SetPlainTextItemView<TSourceProperty>(this MaterialBindableSpinnerAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter)
    {
        // The identity expression binds the whole item. The adapter gets a null expression and the
        // converter.
        adapter.SetItemViewCreator(
            (inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter), 
            null, valueConverter);
    }
}
