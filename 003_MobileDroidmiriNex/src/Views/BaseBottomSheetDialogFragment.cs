/*
 * Base bottom sheet dialog for a dialog view model. The constructor registers the instance with
 * the memory monitor and creates the binding context. OnCreate clears and nullifies the saved
 * bundle, and OnViewStateRestored runs OnLayoutCreated, which sets cancelability, creates the
 * binding behavior, localizes the view and installs a touch listener. OnDestroyView and OnDestroy
 * undo that setup and OnDetach clears the view model. Each resume hides the keyboard and tracks
 * the view model's analytic screen id.
 */
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Common.Domain.Performance;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Google.Android.Material.BottomSheet;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Infrastructure.Analytic;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.TestTools.Performance;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseBottomSheetDialogFragment<TViewModel> : BottomSheetDialogFragment,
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
        /// Created in OnLayoutCreated and disposed in OnDestroyView; it stays null until the layout
        /// is first created, hence the null-conditional dispose.
        /// </summary>
        IBindingBehavior _bindingBehavior;
        ObtainBackStackItemBehavior<TViewModel> _obtainBackStackItemBehavior;

        protected abstract int LayoutId { get; }

        protected BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Add(this);
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            BindingContext = new MvxConfiguration.BindingContext(this, null);
        }

        /// <summary>
        /// A directly assigned value is replaced with IsTouchOutsideCancelable whenever
        /// OnLayoutCreated runs.
        /// </summary>
        [Obsolete("Please use IsTouchOutsideCancelable instead")]
        public sealed override bool Cancelable
        {
            get => base.Cancelable;
            set => base.Cancelable = value;
        }

        /// <summary>
        /// False unless overridden; in that case OnLayoutCreated makes the sheet non-cancelable and
        /// OnCancel skips OnTouchOutsideClick.
        /// </summary>
        protected virtual bool IsTouchOutsideCancelable => false;
        public IBackStackItem BackStackItem { get; set; }
        public void Initialize()
        {
        }

        /// <summary>
        /// The cast requires the set to be a wrapper built for exactly this fragment and view model
        /// type; any other set throws InvalidCastException.
        /// </summary>
        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            CreateBindings(View, ((BindingSetWrapper<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>)bindingSet).BindingSet);
        }

        /// <summary>
        /// Both accessors assert the UI thread; the getter casts whatever the binding context holds
        /// to TViewModel.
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
        /// Returning true marks each touch on the root view as handled; OnLayoutCreated registers
        /// this listener and OnLayoutDestroy removes it.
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

                // Runs before base.OnCreate, so the base only sees the bundle after the clear
                // service has processed it and after NullifyIfEmpty.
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
                // Layout setup runs once the base has restored the view's state, so a View exists
                // for the bindings and the touch listener.
                OnLayoutCreated();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Logs the length of the bundle's string form, or an empty value when outState is
            // null.
            _logger.Info($"Bundle length: {outState?.ToString().Length}");
        }

        /// <summary>
        /// Sealed so every subclass builds its view through CreateView inside this trace;
        /// savedInstanceState is not passed on.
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
            // Clearing happens on the UI thread, as the DataContext accessors assert, before the
            // base detaches the fragment.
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
                // Runs before OnLayoutDestroy and base.OnDestroyView, while View is still set,
                // because OnLayoutDestroy dereferences View.
                _bindingBehavior?.Dispose();
                OnLayoutDestroy();
                base.OnDestroyView();
            }
        }

        protected virtual View CreateView(LayoutInflater inflater, ViewGroup container)
        {
            using (SystemTrace.Measure(() => GetType().Name + ".CreateView"))
            {
                // attachToRoot is false, so the inflated view is returned unattached for the
                // dialog to host.
                var onCreateView = inflater.Inflate(LayoutId, container, false);
                Dialog.SetCanceledOnTouchOutside(true);
                return onCreateView;
            }
        }

        /// <summary>
        /// Throws while no view exists, that is before OnCreateView or after the view is destroyed;
        /// otherwise it returns null when no child has the id.
        /// </summary>
        [return: MaybeNull]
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
                _bindingBehavior = RootResolver.Instance.Resolve<IBindingBehaviorFactory>().Create<BaseBottomSheetDialogFragment<TViewModel>, TViewModel>(this);
                Localize(View);
                View.SetOnTouchListener(this);
            }
        }

        private void OnLayoutResume()
        {
            TrackAnalytic();
        }

        private void TrackAnalytic()
        {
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
                // The soft keyboard is hidden on every resume, before the screen is tracked.
                View.HideKeyboard();
                OnLayoutResume();
            }
        }

        /// <summary>
        /// Android also cancels on back, so OnTouchOutsideClick runs for any cancel while
        /// IsTouchOutsideCancelable is true, not only for an outside touch.
        /// </summary>
        public sealed override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            if (IsTouchOutsideCancelable)
            {
                OnTouchOutsideClick();
            }
        }

        protected virtual void OnTouchOutsideClick()
        {
            // nothing
        }

        protected virtual void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<TViewModel>, TViewModel> bindingSet)
        {
            // nothing;
        }

        protected virtual void Localize(View view)
        {
            // nothing
        }

        /// <summary>
        /// Runs when the collected instance is finalized, pairing with MemoryMonitorService.Add in
        /// the constructor.
        /// </summary>
        ~BaseBottomSheetDialogFragment()
        {
            MemoryMonitorService.Remove();
        }

        public override void OnDestroy()
        {
            _logger.Info($"OnDestroy for {GetType().Name} {GetHashCode()}");
            _obtainBackStackItemBehavior?.Dispose();
            base.OnDestroy();
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => base.LayoutInflater;
    }
}
