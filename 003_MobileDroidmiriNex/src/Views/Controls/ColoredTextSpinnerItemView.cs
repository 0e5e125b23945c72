using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner row showing the item's text, greyed when the blurring expression is true for the
    /// item (a preset that cannot be used now).
    /// </summary>
    public sealed class ColoredTextSpinnerItemView<T, TSourceProperty> : BaseListItemView<ColoredTextSpinnerItemView<T, TSourceProperty>, T>
        where T : class
    {
        #region Fields

        private readonly Expression<Func<T, TSourceProperty>> _textObtainingExpression;
        private readonly Expression<Func<T, bool>> _textBlurringExpression;
        private readonly ValueConverter<TSourceProperty, string> _converter;

        #endregion

        #region Constructors

        private ColoredTextSpinnerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
            _textObtainingExpression = textObtainingExpression;
            _textBlurringExpression = textBlurringExpression;
            _converter = converter ?? ToStringConverter<TSourceProperty>.Instance;
        }

        #endregion

        #region Public Methods

        public static BaseListItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter)
        {
            var view = new ColoredTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, textBlurringExpression, converter);
            view.Initialize();
            return view;
        }

        #endregion

        #region Protected Methods

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ColoredTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);
            var textView = (TextView)Content;
            bindingSet.BindProperty(textView, v => v.Text, _textObtainingExpression, _converter, bindMode: BindingMode.OneWay);
            bindingSet.BindOneWay(textView, (v, isBlurred) => v.SetTextColor(v.Context.Resources.GetColor(isBlurred ? Resource.Color.text_disabled_grey : Resource.Color.text_primary)),
                _textBlurringExpression);
        }

        #endregion
    }
}
