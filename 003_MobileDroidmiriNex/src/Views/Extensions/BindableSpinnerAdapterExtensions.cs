/*
 * Configures a BindableSpinnerAdapter to build plain-text or colored-text item views. Each method
 * hands the adapter a factory lambda, which the adapter later calls with the inflater, data
 * context, parent and layout id. Each method also passes the adapter the matching text expression
 * and/or converter.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class BindableSpinnerAdapterExtensions
    {
        public static void SetPlainTextItemView<TSourceProperty>(this BindableSpinnerAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression)
        {
            // The item view gets no converter, and the same text expression is handed to the
            // adapter as well.
            adapter.SetItemViewCreator<TSourceProperty, object>(
                (inflater, dataContext, parent, layoutId) =>
                    PlainTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression, null), textObtainingExpression);
        }

        public static void SetColoredTextItemView<T, TSourceProperty>(this BindableSpinnerAdapter adapter,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            Expression<Func<T, bool>> textBlurringExpression,
            ValueConverter<TSourceProperty, string> converter) where T : class
        {
            // The text and blurring expressions both go to the item view, together with the
            // converter that turns the property value into a string.
            adapter.SetItemViewCreator<T, TSourceProperty>(
                (inflater, dataContext, parent, layoutId) =>
                    ColoredTextSpinnerItemView<T, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression, converter), textObtainingExpression);
        }
        
        public static void SetPlainTextItemView<TSourceProperty>(this BindableSpinnerAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter)
        {
            // The identity expression s => s makes the whole item the bound value. The adapter
            // gets a null expression and the converter, so the text comes only from the converter.
            adapter.SetItemViewCreator(
                (inflater, dataContext, parent, layoutId) =>
                    PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter), 
                null, valueConverter);
        }
    }
}
