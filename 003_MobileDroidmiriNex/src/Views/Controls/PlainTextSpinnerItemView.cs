/*
 * Base spinner row that binds its content text view one way to a value read from the item by an
 * expression and turned into a string by a converter. Subclasses add bindings by overriding
 * CreateBindings and calling the base first. The static factory builds a plain row and initializes
 * it; subclasses call Initialize themselves once their own fields are set.
 */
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
    /// A spinner row whose text view shows the item's text: the value the expression reads from
    /// the item, through the converter, or its own text when there is none.
    /// </summary>
    public class PlainTextSpinnerItemView<TSource, TSourceProperty> : BaseListItemView<PlainTextSpinnerItemView<TSource, TSourceProperty>, TSource>
    {
        #region Fields

        private readonly Expression<Func<TSource, TSourceProperty>> _textObtainingExpression;
        private readonly ValueConverter<TSourceProperty, string> _converter;

        #endregion

        #region Constructors

        protected PlainTextSpinnerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<TSource, TSourceProperty>> textObtainingExpression, ValueConverter<TSourceProperty, string> converter)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
            _textObtainingExpression = textObtainingExpression;
            // A null converter falls back to the shared ToStringConverter instance, so _converter
            // is never null after construction.
            _converter = converter ?? ToStringConverter<TSourceProperty>.Instance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The cast requires the row's content view to be a TextView; any other content view throws
        /// InvalidCastException on use.
        /// </summary>
        protected TextView TextView => (TextView)Content;

        #endregion

        #region Public Methods

        public static BaseListItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<TSource, TSourceProperty>> textObtainingExpression, ValueConverter<TSourceProperty, string> converter)
        {
            var view = new PlainTextSpinnerItemView<TSource, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, converter);
            view.Initialize();
            return view;
        }

        #endregion

        #region Protected Methods

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PlainTextSpinnerItemView<TSource, TSourceProperty>, TSource> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // One way: the item drives the text, and changes made to the text view never flow back
            // to the item.
            bindingSet.BindProperty(TextView, v => v.Text, _textObtainingExpression, _converter, bindMode: BindingMode.OneWay);
        }

        #endregion
    }
}
