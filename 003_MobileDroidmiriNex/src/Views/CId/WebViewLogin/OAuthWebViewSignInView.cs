/*
 * Hosts a full-screen WebView for an OAuth sign-in flow and keeps its address in step with the
 * view model. The view model's CurrentUrl is loaded into the WebView, and each page the
 * CommonWebViewClient reports is written back to that same property through CurrentWebViewUrl. An
 * HTTP error on the current page opens a Retry/Close dialog; Retry reloads the page and Close ends
 * the application. The services are resolved once when the fragment is constructed. The soft-input
 * mode is switched to resize while the fragment is resumed and back to pan on pause.
 */
using System;
using Android.Views;
using Android.Webkit;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.CId.WebView;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Core.Binding.Bindings;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using JetBrains.Annotations;
using Core.Binding.BindingContext;
using InflatePriority = Mobile.Droid.Infrastructure.Views.InflatePriority;

namespace Mobile.Droid.miriNex.Views.CId.WebViewLogin
{
    public class OAuthWebViewSignInView : BaseFullScreenFragment<OAuthWebViewSignInViewModel>
    {
        /// <summary>
        /// Its PublicToken is passed to the dialog and to both dispatchers, and its IsCanceled flag
        /// is checked once the dialog returns.
        /// </summary>
        private readonly PrivateCancellationToken _cancellationToken;
        private readonly IDialogService _dialogService;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Services come from the global resolver at construction, before any layout exists.
        /// </summary>
        public OAuthWebViewSignInView()
        {
            _dialogService = Resolver.Instance.Resolve<IDialogService>();
            _killApplicationService = Resolver.Instance.Resolve<IKillApplicationService>();
            _mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();
            _uiThreadDispatcher = Resolver.Instance.Resolve<IUIThreadDispatcher>();
            _cancellationToken = new PrivateCancellationToken();
        }

        protected override int LayoutId => Resource.Layout.view_oauth_webview_sign_in;

        public override InflatePriority InflatePriority => InflatePriority.Fourth;

        private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.webView);

        /// <summary>
        /// Created once and reused when the layout is created again, because OnLayoutCreated only
        /// creates it if it is null.
        /// </summary>
        private CommonWebViewClient _commonWebViewClient;

        private string _currentWebViewUrl;

        /// <summary>
        /// Written to by the OneWayToSource binding's target side; each set raises
        /// CurrentWebViewUrlChanged, which the binding observes to push the new value to the view
        /// model.
        /// </summary>
        [UsedImplicitly]
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;

            set
            {
                _currentWebViewUrl = value;
                CurrentWebViewUrlChanged.Raise();
            }
        }

        [UsedImplicitly] public event EventHandler CurrentWebViewUrlChanged;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            if (_commonWebViewClient == null)
            {
                _commonWebViewClient = new CommonWebViewClient();
            }

            WebView.SetWebViewClient(_commonWebViewClient);
            // JavaScript and DOM storage are enabled and the HTML5 application cache is disabled.
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            // These subscriptions are removed in OnLayoutDestroy, which keeps them paired with the
            // layout's lifetime.
            _commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
            _commonWebViewClient.ReceivedHttpError += OnReceivedHttpError;
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();

            // While resumed, the window resizes for the keyboard so the WebView shrinks instead of
            // being panned; OnPause restores panning.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        private void OnPageChanged(string url)
        {
            CurrentWebViewUrl = url;
        }

        /// <summary>
        /// The reported URL and status code come from the client's ReceivedHttpError event.
        /// </summary>
        private void OnReceivedHttpError(string url, int statusCode)
        {
            // Errors for a URL other than the current page, such as a failing image on that page,
            // are ignored, as is status 200; before any page has been reported CurrentWebViewUrl
            // is null, so any non-200 error counts.
            if (((CurrentWebViewUrl != null && url != CurrentWebViewUrl) ||
                 statusCode == 200))
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(async () =>
            {
                // HandleCancellation lets a cancelled dialog finish without throwing, and in that
                // case result can be null.
                var result = await _dialogService.ShowConfirmationAsync(string.Empty,
                    MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
                    MobileStrings.Retry, MobileStrings.Close, _cancellationToken.PublicToken)
                    .HandleCancellation();

                if (_cancellationToken.IsCanceled || result == null)
                {
                    return;
                }

                // Value is true for the first button, Retry, and false for Close.
                if (result.IsSuccess)
                {
                    // The WebView is touched only through the UI-thread dispatcher, using the same
                    // token as the dialog.
                    await _uiThreadDispatcher.ExecuteAsync(() =>
                    {
                        if (result.Value)
                        {
                            WebView?.Reload();
                        }
                        else
                        {
                            _killApplicationService.KillApplication();
                        }
                    }, cancellationToken: _cancellationToken.PublicToken);
                }
            }, cancellationToken: _cancellationToken.PublicToken);
        }

        protected override void OnLayoutDestroy()
        {
            // Only the handlers are detached; the client itself is kept and reused if the layout
            // is created again.
            if (_commonWebViewClient != null)
            {
                _commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
                _commonWebViewClient.ReceivedHttpError -= OnReceivedHttpError;
            }          
             
            base.OnLayoutDestroy();
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<OAuthWebViewSignInViewModel>, OAuthWebViewSignInViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The WebView loads vm.CurrentUrl, and pages the user reaches are written back to the
            // same vm.CurrentUrl through CurrentWebViewUrl.
            bindingSet.BindUrl(WebView, vm => vm.CurrentUrl)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWayToSource);
        }
    }
}
