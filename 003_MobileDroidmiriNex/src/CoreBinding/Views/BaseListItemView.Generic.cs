using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// A list row bound to its item, a <typeparamref name="TViewModel"/>: <see cref="Initialize"/>
    /// creates the binding set, hands it to <see cref="CreateBindings"/>, applies it and calls
    /// <see cref="Localize"/>. A new item rebinds the row.
    /// </summary>
    public abstract class BaseListItemView<TView, TViewModel> : BaseListItemView, IBindable<TViewModel>
        where TView : BaseListItemView<TView, TViewModel>
    {
        #region Fields

        private IBindingBehavior _bindingBehavior;

        #endregion

        #region Constructors

        protected BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        #endregion

        #region Properties

        TViewModel IBindable<TViewModel>.DataContext => (TViewModel)DataContext;

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds the row; called once, after the constructor.
        /// </summary>
        public override void Initialize()
        {
            _bindingBehavior ??= new BindingBehavior<TView, TViewModel>(null, new BindingSetFactory(), (TView)this);
            Localize();
        }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Default;
        }

        #endregion

        #region Protected Methods

        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bindingBehavior?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
