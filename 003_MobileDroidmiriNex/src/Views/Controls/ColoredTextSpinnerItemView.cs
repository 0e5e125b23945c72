/*
 * Extends the plain text spinner row with a second one-way binding that colours its text:
 * text_disabled_grey when a boolean expression over the item is true, text_primary otherwise. Rows
 * are built only through the static factory, which runs the constructor and then Initialize, so
 * the blurring expression is stored before any binding is created.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner row showing the item's text, greyed when the blurring expression is true for the
    /// item (a preset that cannot be used now).
    /// </summary>
    public sealed class ColoredTextSpinnerItemView<T, TSourceProperty> : PlainTextSpinnerItemView<T, TSourceProperty>
        where T : class
    {
        #region Fields

        /// <summary>
        /// Boolean read from the row's item by the colour binding; true picks the disabled grey
        /// colour.
        /// </summary>
        private readonly Expression<Func<T, bool>> _textBlurringExpression;

        #endregion

        #region Constructors

        /// <summary>
        /// Private: rows of this type come only from CreateAndInitialize, which initializes each
        /// one.
        /// </summary>
        private ColoredTextSpinnerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter)
            : base(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, converter)
        {
            _textBlurringExpression = textBlurringExpression;
        }

        #endregion

        #region Public Methods

        public static BaseListItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter)
        {
            var view = new ColoredTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, textBlurringExpression, converter);
            // Runs once the constructor has finished, so _textBlurringExpression is already set
            // when CreateBindings below reads it.
            view.Initialize();
            return view;
        }

        #endregion

        #region Protected Methods

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PlainTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The base text binding is added first; this one only sets the colour, so text and
            // colour update separately. Example: an item for which the expression gives true is
            // drawn in text_disabled_grey, one giving false in text_primary.
            bindingSet.BindOneWay(TextView, (v, isBlurred) => v.SetTextColor(v.Context.Resources.GetColor(isBlurred ? Resource.Color.text_disabled_grey : Resource.Color.text_primary)),
                _textBlurringExpression);
        }

        #endregion
    }
}
