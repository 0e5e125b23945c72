using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A list row bound to its item: when the adapter sets the item as the data context, the
    /// binding behavior creates the binding set, hands it to <see cref="CreateBindings"/> with the
    /// row's view and applies it. <see cref="Localize"/> runs once the row is created.
    /// </summary>
    public abstract class BaseRecyclerViewHolder<TViewModel> : MvxRecyclerViewHolder, IBindable<TViewModel>
    {
        #region Fields

        private readonly IBindingBehavior _bindingBehavior;

        #endregion

        #region Constructors

        protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            _bindingBehavior = new BindingBehavior<BaseRecyclerViewHolder<TViewModel>, TViewModel>(null, new BindingSetFactory(), this);
            Localize(itemView);
        }

        #endregion

        #region Properties

        TViewModel IBindable<TViewModel>.DataContext => (TViewModel)DataContext;

        #endregion

        #region Public Methods

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(ItemView, ((BindingSetWrapper<BaseRecyclerViewHolder<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Default;
        }

        #endregion

        #region Protected Methods

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        protected T FindViewById<T>(int id) where T : View
        {
            return ItemView.FindViewById<T>(id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bindingBehavior.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
