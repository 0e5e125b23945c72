/*
 * Configures a ComboBoxAdapter, which keeps separate view creators for the selected item and for
 * the dropdown rows. Every overload builds its views as PlainTextSpinnerItemView or
 * ColoredTextSpinnerItemView. Three overloads register one creator for both roles, so the closed
 * and open combo box look the same. One overload registers a different converter for each role.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Extensions;

public static class ComboBoxAdapterExtensions
{
    public static void SetPlainTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter)
    {
        // The identity expression s => s binds the whole item, and the converter alone produces
        // the displayed string.
        Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> baseListItemViewCreator
            = (inflater, dataContext, parent, layoutId)
                => PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter);

        // The same delegate instance backs both roles, so selected-item and dropdown views are
        // built the same way.
        adapter.SetSelectedItemViewCreator(baseListItemViewCreator);
        adapter.SetDropdownItemViewCreator(baseListItemViewCreator);
    }

    /// <summary>
    /// The expression picks the text, and no converter is applied.
    /// </summary>
    public static void SetPlainTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression)
    {
        var itemViewCreator = new Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> (
            (inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize
                    (inflater, dataContext,	parent,	layoutId, textObtainingExpression, null));

        adapter.SetSelectedItemViewCreator(itemViewCreator);
        adapter.SetDropdownItemViewCreator(itemViewCreator);
    }

	public static void SetPlainTextItemView<TSourceProperty>(
        this ComboBoxAdapter adapter,
        ValueConverter<TSourceProperty, string> dropDownItemValueConverter,
        ValueConverter<TSourceProperty, string> selectedItemValueConverter)
    {
        // Here the two creators differ only in their converter. For example, the selected item can
        // show a short label while the dropdown shows a longer description.
        adapter.SetSelectedItemViewCreator(
            (inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId, s => s, selectedItemValueConverter));

        adapter.SetDropdownItemViewCreator(
            (inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId, s => s, dropDownItemValueConverter));
    }

    public static void SetColoredTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression, Expression<Func<TSourceProperty, bool>> textBlurringExpression) where TSourceProperty : class
	{
        // The text expression and blurring expression go to every view, with no converter, and the
        // result is used for both roles.
        Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemViewCreator
            = (inflater, dataContext, parent, layoutId)
                => ColoredTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext,
                                  parent, layoutId, textObtainingExpression, textBlurringExpression, null);

        adapter.SetSelectedItemViewCreator(itemViewCreator);
	    adapter.SetDropdownItemViewCreator(itemViewCreator);
	}
	
}
