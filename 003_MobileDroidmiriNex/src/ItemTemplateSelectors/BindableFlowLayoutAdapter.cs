using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.ItemTemplateSelectors
{
    /// <summary>
    /// The adapter of a <see cref="Views.Controls.BindableFlowLayout"/>: the view of each item comes
    /// from the factory that its owner sets, which picks it by the item, bound at once; and the layout holds one
    /// view per item, made again on each change of the items.
    /// </summary>
    public sealed class BindableFlowLayoutAdapter : MvxAdapter
    {
        #region Fields

        private readonly ViewGroup _layout;
        private Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _viewFactory;

        #endregion

        #region Constructors

        public BindableFlowLayoutAdapter(ViewGroup layout)
            : base(layout.Context, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(layout.Context)), null))
        {
            _layout = layout;
        }

        #endregion

        #region Public Methods

        public void SetFuncAsViewFactory(Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> viewFactory)
        {
            _viewFactory = viewFactory;
        }

        #endregion

        #region Protected Methods

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            if (_viewFactory == null)
            {
                return base.CreateBindableView(dataContext, parent, templateId);
            }

            var view = _viewFactory(BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void RealNotifyDataSetChanged()
        {
            base.RealNotifyDataSetChanged();
            _layout.RemoveAllViews();
            for (var position = 0; position < Count; position++)
            {
                _layout.AddView(GetView(position, null, _layout));
            }
        }

        #endregion
    }
}
