using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Infrastructure.Navigation
{
    /// <summary>
    /// Shows the screens of the view models navigated to in <see cref="MainActivity"/>, top one
    /// only. A view model's view is the app's class named as the view model without "Model" (and
    /// without the leading "I" of an interface): XViewModel and IXViewModel are shown by XView, a
    /// fragment or a bindable view, which is created, bound to the view model and put in the
    /// activity's content frame. A dialog's view may be named XDialogView or XDialogFragment (for
    /// XViewModel or XPageViewModel); a dialog fragment is shown as a dialog over the screens
    /// below it. A view may also be named X for XViewModel, or with its app's name before XView;
    /// a generic view model is shown by the one view bound to it.
    /// Closing the last screen finishes the activity.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(INavigationService), typeof(ITopViewModelService), typeof(ITopFragmentUIThreadService), typeof(IMainThreadMainActivityProvider),
        typeof(IBackStackInformationService), typeof(DroidNavigationService))]
    public sealed class DroidNavigationService : INavigationService, ITopViewModelService, ITopFragmentUIThreadService, IMainThreadMainActivityProvider, IBackStackInformationService
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidNavigationService));

        private readonly List<Screen> _screens = new List<Screen>();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private MainActivity _activity;
        private List<Screen> _visible = new List<Screen>();

        #endregion

        #region Constructors

        public DroidNavigationService(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        #endregion

        #region Properties

        public Activity MainActivity => _activity;

        public INavigatableViewModel NavigatableViewModel => Top?.ViewModel as INavigatableViewModel;

        public Type TypeOfNavigatableViewModel => NavigatableViewModel?.GetType();

        public IFragmentWithDataContext TopFragment => Top;

        public IViewModel UIThreadCurrentTabViewModel => null;

        private Screen Top
        {
            get
            {
                lock (_screens)
                {
                    return _screens.LastOrDefault();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The view class of a view model type, by the naming rule; null when the app has none.
        /// </summary>
        public static Type FindViewType(Type viewModelType)
        {
            var name = viewModelType.Name;
            if (viewModelType.IsInterface && name.Length > 1 && name[0] == 'I' && char.IsUpper(name[1]))
            {
                name = name.Substring(1);
            }

            if (!name.EndsWith("ViewModel", StringComparison.Ordinal))
            {
                return null;
            }

            var baseName = name.Substring(0, name.Length - "ViewModel".Length);
            var dialogName = baseName.EndsWith("Page", StringComparison.Ordinal) ? baseName.Substring(0, baseName.Length - "Page".Length) : baseName;
            var viewTypes = typeof(DroidNavigationService).Assembly.GetTypes().Where(t => !t.IsAbstract
                && (typeof(Fragment).IsAssignableFrom(t) || typeof(View).IsAssignableFrom(t)) && typeof(IMvxBindingContextOwner).IsAssignableFrom(t)).ToArray();
            // A view may also be named as the view model without "ViewModel" (XDialogFragment for
            // XDialogFragmentViewModel), or with its app's name before it (CopyAccountSelectorView for
            // AccountSelectorViewModel) when no other view ends so.
            return new[] { baseName + "View", dialogName + "DialogView", dialogName + "DialogFragment", baseName }
                .Select(viewName => viewTypes.FirstOrDefault(t => t.Name == viewName)).FirstOrDefault(t => t != null)
                ?? (viewTypes.Where(t => t.Name.EndsWith(baseName + "View", StringComparison.Ordinal)).ToArray() is { Length: 1 } named ? named[0] : null);
        }

        /// <summary>
        /// The view class of a view model: the one named after its class, else after one of its
        /// interfaces, else, for a generic view model (XViewModel&lt;TContent&gt;), the one view bound
        /// to its generic type; null when the app has none.
        /// </summary>
        public static Type FindViewType(IViewModel viewModel)
        {
            var viewModelType = viewModel.GetType();
            return FindViewType(viewModelType) ?? viewModelType.GetInterfaces().Select(i => FindViewType(i)).FirstOrDefault(t => t != null)
                ?? (viewModelType.IsGenericType && typeof(DroidNavigationService).Assembly.GetTypes().Where(t => !t.IsAbstract && t.GetInterfaces().Any(i =>
                    i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IBindable<>) && i.GetGenericArguments()[0] is { IsGenericType: true } bound && bound.IsInstanceOfType(viewModel))).ToArray() is { Length: 1 } views
                    ? views[0] : null);
        }

        /// <summary>
        /// Creates the view (a fragment, or a bindable view in the context, with no attributes when it
        /// takes them) and binds it to the view model.
        /// </summary>
        public static object CreateView(Type viewType, IViewModel viewModel, Context context)
        {
            var view = typeof(Fragment).IsAssignableFrom(viewType)
                ? Activator.CreateInstance(viewType)
                : Activator.CreateInstance(viewType, BindingFlags.Public | BindingFlags.Instance, null,
                    viewType.GetConstructor(new[] { typeof(Context) }) != null ? new object[] { context } : new object[] { context, null }, null);
            ((IMvxBindingContextOwner)view).BindingContext.DataContext = viewModel;
            return view;
        }

        /// <summary>
        /// The activity shows the top screen from now on, until <see cref="Detach"/>.
        /// </summary>
        public void Attach(MainActivity activity)
        {
            _activity = activity;
            _visible = new List<Screen>();
            ShowTop();
        }

        public void Detach(MainActivity activity)
        {
            if (_activity == activity)
            {
                _activity = null;
                _visible = new List<Screen>();
            }
        }

        #endregion

        #region Implementation of INavigationService

        public event Action BeforeNavigate;

        public void Navigate(IBackStackConfiguration backStackConfiguration)
        {
            BeforeNavigate.Raise();
            Screen[] closed;
            lock (_screens)
            {
                closed = _screens.ToArray();
                _screens.Clear();
            }

            foreach (var screen in closed)
            {
                (screen.ViewModel as IDisposable)?.Dispose();
            }

            Push(CreateViewModel(backStackConfiguration.ViewModelType, backStackConfiguration.Parameters));
        }

        public void Push(IViewModel viewModel)
        {
            BeforeNavigate.Raise();
            var viewType = FindViewType(viewModel);
            if (viewType == null)
            {
                throw new InvalidOperationException($"No view is named after {viewModel.GetType().Name}");
            }

            lock (_screens)
            {
                _screens.Add(new Screen(viewModel, viewType));
            }

            ShowTop();
        }

        public void Push(Type viewModelType)
        {
            Push(CreateViewModel(viewModelType, null));
        }

        public void Close(INavigatableViewModel viewModel)
        {
            BeforeNavigate.Raise();
            lock (_screens)
            {
                if (_screens.RemoveAll(s => s.ViewModel == viewModel) == 0)
                {
                    _logger.Info($"Close: {viewModel?.GetType().Name} is not shown");
                    return;
                }
            }

            viewModel.Dispose();
            ShowTop();
        }

        #endregion

        #region Implementation of IBackStackInformationService

        public bool ContainsAnyAssignableType(params Type[] types)
        {
            lock (_screens)
            {
                return _screens.Any(screen => types.Any(type => type.IsInstanceOfType(screen.ViewModel)));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Created by the container; a view model taking parameters gets them through its
        /// InitializeAsync.
        /// </summary>
        private IViewModel CreateViewModel(Type viewModelType, object parameters)
        {
            var viewModel = (IViewModel)Resolver.Instance.Resolve(viewModelType);
            if (parameters != null)
            {
                viewModel.GetType().GetMethod("InitializeAsync", new[] { parameters.GetType() })?.Invoke(viewModel, new[] { parameters });
            }

            return viewModel;
        }

        private void ShowTop()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                var activity = _activity;
                if (activity == null)
                {
                    return;
                }

                // The top screen and, under a dialog, the screens down to the first that is not one.
                var visible = new List<Screen>();
                lock (_screens)
                {
                    for (var i = _screens.Count - 1; i >= 0; i--)
                    {
                        visible.Insert(0, _screens[i]);
                        if (!_screens[i].IsDialog)
                        {
                            break;
                        }
                    }
                }

                var shown = _visible;
                if (visible.SequenceEqual(shown))
                {
                    return;
                }

                foreach (var screen in shown.Except(visible))
                {
                    screen.Hide(activity);
                }

                _visible = visible;
                if (visible.Count == 0)
                {
                    _logger.Info("The last screen is closed");
                    activity.Finish();
                    return;
                }

                foreach (var screen in visible.Except(shown))
                {
                    screen.Show(activity);
                }
            });
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// A view model with the view shown for it.
        /// </summary>
        private sealed class Screen : IFragmentWithDataContext
        {
            private readonly Type _viewType;
            private object _view;

            public Screen(IViewModel viewModel, Type viewType)
            {
                ViewModel = viewModel;
                _viewType = viewType;
            }

            public IViewModel ViewModel { get; }

            public bool IsDialog => typeof(DialogFragment).IsAssignableFrom(_viewType);

            object IFragmentWithDataContext.DataContext => ViewModel;

            public void Show(MainActivity activity)
            {
                if (_view == null)
                {
                    _view = CreateView(_viewType, ViewModel, activity);
                }
                else
                {
                    ((IMvxBindingContextOwner)_view).BindingContext.DataContext = ViewModel;
                }

                if (_view is DialogFragment dialog)
                {
                    dialog.Show(activity.SupportFragmentManager, _viewType.Name);
                }
                else if (_view is Fragment fragment)
                {
                    activity.SupportFragmentManager.BeginTransaction().Add(activity.ContentFrame.Id, fragment, _viewType.Name).Commit();
                }
                else
                {
                    activity.ContentFrame.AddView((View)_view);
                }
            }

            public void Hide(MainActivity activity)
            {
                if (_view is DialogFragment dialog)
                {
                    dialog.Dismiss();
                }
                else if (_view is Fragment fragment)
                {
                    activity.SupportFragmentManager.BeginTransaction().Remove(fragment).Commit();
                }
                else if (_view is View view)
                {
                    activity.ContentFrame.RemoveView(view);
                }
            }
        }

        #endregion
    }
}
