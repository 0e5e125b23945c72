/*
 * Base dialog fragment bound to a dialog view model. The constructor registers the instance with
 * the memory monitor and creates the binding context. OnCreate lets a service clear the saved
 * bundle and nullifies it before the base call. OnViewStateRestored runs OnLayoutCreated, which
 * sets cancelability, applies styles, creates the binding behavior, localizes the view and
 * installs a touch listener. OnDestroyView and OnDestroy tear that down, OnDetach clears the view
 * model, and a cancel while IsTouchOutsideCancelable is true raises TouchedOutside.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseDialogFragment<TViewModel> : DialogFragment,
        View.IOnTouchListener,
        IMvxLayoutInflaterHolder,
        IFragmentWithDataContext,
        IBindable<TViewModel>,
        IMvxBindingContextOwner,
        IBackStackView,
        IDialogFragment
        where TViewModel : class, Mobile.ViewModels.Dialogs.Base.IDialogViewModel
    {
        readonly ILogger _logger;
        /// <summary>
        /// Set in OnLayoutCreated and disposed in OnDestroyView; it is null until the layout is
        /// first created, hence the null-conditional dispose.
        /// </summary>
        IBindingBehavior _bindingBehavior;
        ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

        protected abstract int LayoutId { get; }

        protected BaseDialogFragment()
        {
            MemoryMonitorService.Add(this);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new MvxConfiguration.BindingContext(this, null);
        }

        /// <summary>
        /// A value assigned directly is replaced by IsTouchOutsideCancelable whenever
        /// OnLayoutCreated runs.
        /// </summary>
        [Obsolete("Please use IsTouchOutsideCancelable instead")]
        public sealed override bool Cancelable
        {
            get => base.Cancelable;
            set => base.Cancelable = value;
        }

        /// <summary>
        /// Get-only and false unless a subclass overrides it; false makes the dialog non-cancelable
        /// and keeps TouchedOutside from firing.
        /// </summary>
        protected virtual bool IsTouchOutsideCancelable { get; }

        public Mobile.ViewModels.Services.Navigation.BackStack.IBackStackItem BackStackItem { get; set; }
        public void Initialize()
        {
        }

        /// <summary>
        /// Throws InvalidCastException unless the set is a wrapper made for exactly this fragment
        /// and view model type.
        /// </summary>
        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(View, ((BindingSetWrapper<BaseDialogFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        /// <summary>
        /// Reads and writes assert the UI thread; reads cast the binding context's value to
        /// TViewModel.
        /// </summary>
        public TViewModel DataContext
        {
            get
            {
                ThreadAssert.IsUI();
                return (TViewModel)BindingContext.DataContext;
            }
            set
            {
                ThreadAssert.IsUI();
                BindingContext.DataContext = value;
            }
        }
        public IMvxBindingContext BindingContext { get; }

        public virtual BindMode Prebind(TViewModel viewModel)
        {
            return BindMode.Default;
        }

        object IFragmentWithDataContext.DataContext => DataContext;

        /// <summary>
        /// Every touch on the root view is reported as handled.
        /// </summary>
        public bool OnTouch(View view, MotionEvent e)
        {
            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnCreate"))
            {
                _logger.Info("OnCreate((Bundle " + savedInstanceState.ToStringOrNullValue() + "))");

                // The service runs before base.OnCreate, so the base gets the bundle only after
                // clearing and NullifyIfEmpty.
                RootResolver.Instance.Resolve<IClearBundleIfNeededService>()
                    .ClearIfNeeded(savedInstanceState);

#pragma warning disable HAA0502
                base.OnCreate(savedInstanceState.NullifyIfEmpty());
#pragma warning restore HAA0502
            }

            _obtainBackStackItemBehavior = new ObtainBackStackItemBehavior<TViewModel>(this);
        }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnViewStateRestored"))
            {
                base.OnViewStateRestored(savedInstanceState);
                // Called after the base restores view state, so View exists when the bindings and
                // the touch listener are set up.
                OnLayoutCreated();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Logs the string length of the saved bundle, or an empty value when outState is null.
            _logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        /// <summary>
        /// Sealed so the view always comes from the overridable CreateView, inside the trace; the
        /// saved state argument is dropped.
        /// </summary>
        public sealed override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnCreateView"))
            {
                return CreateView(inflater, container);
            }
        }

        public override void OnDetach()
        {
            _logger.Info($"OnDetach for {GetType().Name} {GetHashCode()}");
            // The view model is released on the UI thread before the base detach.
            if (DataContext != null)
            {
                DataContext = null;
            }

            base.OnDetach();
        }

        public override void OnDestroyView()
        {
            using (TimeLog.Start(this, "OnDestroyView"))
            using (SystemTrace.Measure(() => "OnDestroyView " + GetType().Name))
            {
                // Disposed first, while View is still set, since OnLayoutDestroy then calls
                // View.SetOnTouchListener.
                _bindingBehavior?.Dispose();
                OnLayoutDestroy();
                base.OnDestroyView();
            }
        }

        protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".CreateView"))
            {
                // Inflated without attaching to container; the dialog hosts the returned view.
                var onCreateView = inflater.Inflate(LayoutId, container, false);
                Dialog.SetCanceledOnTouchOutside(true);
                return onCreateView;
            }
        }

        /// <summary>
        /// Throws when there is no View, such as before OnCreateView or after the view is
        /// destroyed; a missing id returns null.
        /// </summary>
        protected T FindViewById<T>(int id) where T : View
        {
            if (View == null)
            {
                throw new InvalidOperationException("View doesn't exist");
            }

            return View.FindViewById<T>(id);
        }

        protected virtual void OnLayoutDestroy()
        {
            View.SetOnTouchListener(null);
        }

        protected virtual void OnLayoutCreated()
        {
            using (SystemTrace.Measure(() => "OnLayoutCreated " + GetType().Name))
            {
                Cancelable = IsTouchOutsideCancelable;
                // Subclasses style the dialog here, after cancelability is set and before bindings
                // are created.
                ApplyStyles();
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseDialogFragment<TViewModel>, TViewModel>(this);
                Localize(View);
                View.SetOnTouchListener(this);
            }
        }

        protected virtual void ApplyStyles()
        {
            // nothing
        }

        private void OnLayoutResume()
        {
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
            // Screen tracking is skipped while no view model is assigned.
            if (DataContext != null)
            {
                ScreenAnalyticStaticService.TrackScreen(DataContext.AnalyticScreenId);
            }
        }

        public override void OnResume()
        {
            using (SystemTrace.Measure(() => GetType().Name + ".OnResume"))
            {
                base.OnResume();
                View.HideKeyboard();
                OnLayoutResume();
            }
        }

        /// <summary>
        /// Raised with a null sender from OnCancel when IsTouchOutsideCancelable is true.
        /// </summary>
        public event EventHandler TouchedOutside;

        /// <summary>
        /// Android calls OnCancel for back presses as well as outside touches, so TouchedOutside
        /// fires for either.
        /// </summary>
        public sealed override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            if (IsTouchOutsideCancelable)
            {
                OnTouchOutsideClick();
            }
        }

        void OnTouchOutsideClick()
        {
            TouchedOutside.Raise((object)null);
        }

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
            // nothing
        }

        protected virtual void Localize(View view)
        {
            // nothing
        }

        /// <summary>
        /// The finalizer balances the MemoryMonitorService.Add made in the constructor.
        /// </summary>
        ~BaseDialogFragment()
        {
            MemoryMonitorService.Remove();
        }

        public override void OnDestroy()
        {
            _logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            // Disposes the back stack item behavior created at the end of OnCreate.
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;
    }
}
