using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
    /// <summary>
    /// A spinner's adapter: its rows come from the item view creator when one is set, and an
    /// item's text is read through the text expression and converter given with that creator.
    /// </summary>
    public class BindableSpinnerAdapter : MvxAdapter
    {
        #region Fields

        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _itemViewCreator;
        private Delegate _textObtaining;
        private IValueConverter _textConverter;

        #endregion

        #region Constructors

        public BindableSpinnerAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
        }

        #endregion

        #region Properties

        public int DropDownItemTemplateId { get; set; }

        #endregion

        #region Public Methods

        public void SetItemViewCreator<TSource, TSourceProperty>(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemViewCreator,
            Expression<Func<TSource, TSourceProperty>> textObtainingExpression)
        {
            SetItemViewCreator(itemViewCreator, (LambdaExpression)textObtainingExpression);
        }

        /// <summary>
        /// Without an expression the item itself is the text's source.
        /// </summary>
        public void SetItemViewCreator(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemViewCreator,
            LambdaExpression textObtainingExpression, IValueConverter valueConverter = null)
        {
            _itemViewCreator = itemViewCreator;
            _textObtaining = textObtainingExpression?.Compile();
            _textConverter = valueConverter;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Swaps only the rows' creator; the text expression and converter stay.
        /// </summary>
        public void SetItemViewCreatorForDarkTheme(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemViewCreator)
        {
            _itemViewCreator = itemViewCreator;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The item's text as its row shows it.
        /// </summary>
        public string GetItemText(int position)
        {
            var item = GetRawItem(position);
            var value = _textObtaining == null ? item : _textObtaining.DynamicInvoke(item);
            return _textConverter != null ? (string)_textConverter.Convert(value, typeof(string), null, null) : value?.ToString();
        }

        /// <summary>
        /// True when the text is an item's own value (its ToString) rather than its shown text.
        /// </summary>
        public bool IsRawValue(string text, out int position)
        {
            for (position = 0; position < Count; position++)
            {
                if (GetRawItem(position)?.ToString() == text)
                {
                    return true;
                }
            }

            position = -1;
            return false;
        }

        #endregion

        #region Protected Methods

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            return _itemViewCreator == null
                ? base.CreateBindableView(dataContext, parent, templateId)
                : _itemViewCreator(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        #endregion
    }
}
