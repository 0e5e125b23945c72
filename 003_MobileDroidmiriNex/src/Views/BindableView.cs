using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.MvxConfiguration;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A frame that inflates its <see cref="LayoutId"/> into itself and binds to its
    /// <see cref="DataContext"/>: once a view model is set, the binding behavior calls
    /// <see cref="Prebind"/>, creates the binding set, hands it to <see cref="CreateBindings"/> and
    /// applies it. <see cref="Localize"/> runs once the layout is ready.
    /// </summary>
    public abstract class BindableView<TView, TViewModel> : FrameLayout, IBindable<TViewModel>, IMvxLayoutInflaterHolder
        where TView : BindableView<TView, TViewModel>
    {
        #region Fields

        private readonly IBindingBehavior _bindingBehavior;

        #endregion

        #region Constructors

        protected BindableView(Context context) : this(context, null)
        {
        }

        protected BindableView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            BindingContext = new MvxConfiguration.BindingContext(this, null);
            LayoutInflater.Inflate(LayoutId, this, true);
            OnLayoutReady();
            _bindingBehavior = new BindingBehavior<TView, TViewModel>(null, new BindingSetFactory(), (TView)this);
            Localize();
        }

        #endregion

        #region Properties

        public IMvxBindingContext BindingContext { get; }

        /// <summary>
        /// Setting it binds the view (the first time) or rebinds its bindings to the new view model.
        /// </summary>
        public TViewModel DataContext
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        protected abstract int LayoutId { get; }

        /// <summary>
        /// How soon the view's deferred work runs.
        /// </summary>
        public virtual InflatePriority InflatePriority => InflatePriority.Low;

        /// <summary>
        /// Whether a touch outside a focused field hides the keyboard.
        /// </summary>
        protected virtual bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        #endregion

        #region Public Methods

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        /// <summary>
        /// Called once with the first view model, before the bindings are made.
        /// </summary>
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

        /// <summary>
        /// Called once the layout is inflated, before the view is bound.
        /// </summary>
        protected virtual void OnLayoutReady()
        {
        }

        /// <summary>
        /// Called each time the view leaves its window.
        /// </summary>
        protected virtual void OnLayoutDetachedFromWindow()
        {
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            OnLayoutDetachedFromWindow();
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
