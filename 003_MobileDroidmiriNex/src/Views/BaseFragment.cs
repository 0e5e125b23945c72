/*
 * Maps the fragment lifecycle onto layout hooks for subclasses. The binding context is made once
 * in the constructor with no data context and outlives each view, and the data context is read and
 * written only on the UI thread. The binding behavior lives only as long as one view: it is made
 * in OnLayoutCreated, after the view state is restored, and disposed in OnDestroyView before
 * OnLayoutDestroy. OnResume then runs OnLayoutResume.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.MvxConfiguration;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Base for the app's screens: inflates <see cref="LayoutId"/> as the fragment's view, and once
    /// the view exists binds it to <see cref="DataContext"/> through the binding behavior, which
    /// calls <see cref="Prebind"/>, hands the set to <see cref="CreateBindings"/> and applies it.
    /// <see cref="Localize"/> runs after the bindings are made.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : Fragment,
        IMvxLayoutInflaterHolder,
        IFragmentWithDataContext,
        IBindable<TViewModel>,
        IMvxBindingContextOwner
        where TViewModel : class
    {
        #region Fields

        private readonly ILogger _logger;
        private IBindingBehavior _bindingBehavior;

        #endregion

        #region Constructors

        protected BaseFragment()
        {
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            // The fragment itself serves as the context's layout inflater holder; the data context
            // stays null until a view model is assigned.
            BindingContext = new MvxConfiguration.BindingContext(this, null);
        }

        #endregion

        #region Properties

        public IMvxBindingContext BindingContext { get; }

        public TViewModel DataContext
        {
            get
            {
                ThreadAssert.IsUI();
                // A null data context casts to null; any other value that is not a TViewModel
                // throws InvalidCastException.
                return (TViewModel)BindingContext.DataContext;
            }
            set
            {
                ThreadAssert.IsUI();
                BindingContext.DataContext = value;
            }
        }

        object IFragmentWithDataContext.DataContext => DataContext;

        /// <summary>
        /// How soon the screen's deferred view work runs.
        /// </summary>
        public virtual InflatePriority InflatePriority => InflatePriority.Low;

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;

        protected abstract int LayoutId { get; }

        #endregion

        #region Public Methods

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // The cast succeeds only for a set made by BindingSetFactory.Create with
            // BaseFragment<TViewModel> as the view type; any other IBindingSet throws.
            CreateBindings(View, ((BindingSetWrapper<BaseFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Default;
        }

        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself; the container only supplies layout parameters.
            return inflater.Inflate(LayoutId, container, false);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            // This runs on each new view, also after a return from the back stack, so every view
            // gets a fresh binding behavior.
            OnLayoutCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            OnLayoutResume();
        }

        public override void OnDestroyView()
        {
            _logger.Info($"OnDestroyView for {GetType().Name} {GetHashCode()}");
            // Bindings stop before OnLayoutDestroy, so subclasses dispose their adapters after
            // nothing writes to them; the null check covers a view destroyed before
            // OnLayoutCreated ran.
            _bindingBehavior?.Dispose();
            _bindingBehavior = null;
            OnLayoutDestroy();
            base.OnDestroyView();
        }

        #endregion

        #region Protected Methods

        protected T FindViewById<T>(int id) where T : View
        {
            if (View == null)
            {
                // View is null before OnCreateView returns and after OnDestroyView.
                throw new InvalidOperationException("View doesn't exist");
            }

            return View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutCreated()
        {
            _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseFragment<TViewModel>, TViewModel>(this);
            Localize(View);
        }

        protected virtual void OnLayoutResume()
        {
        }

        protected virtual void OnLayoutDestroy()
        {
        }

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
        }

        protected virtual void Localize(View view)
        {
        }

        #endregion
    }
}
