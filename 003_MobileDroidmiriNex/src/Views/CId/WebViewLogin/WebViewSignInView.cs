/*
 * Hosts a full-screen WebView for a web sign-in flow. The view model supplies InitialUrl to load,
 * and receives each visited page in CurrentUrl. When the view model sets IsFinished, all bindings
 * are cleared, so no more URL updates flow in either direction. Unlike the OAuth variant, it has
 * no HTTP error handling, and it disposes its web client when the layout is destroyed.
 */
using System;
using Android.Views;
using Android.Webkit;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.CId.WebView;
using Mobile.Droid.miriNex.Views.WebView;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Framework.Extension.Extensions;
using InflatePriority = Mobile.Droid.Infrastructure.Views.InflatePriority;

namespace Mobile.Droid.miriNex.Views.CId.WebViewLogin
{
    public class WebViewSignInView : BaseFullScreenFragment<WebViewSignInViewModel>
    {
        private CommonWebViewClient _commonWebViewClient;
        private string _currentWebViewUrl;
        private bool _isFinished;

        protected override int LayoutId => Resource.Layout.view_oauth_webview_sign_in;
        public override InflatePriority InflatePriority => InflatePriority.Fourth;
        private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.webView);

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

        /// <summary>
        /// Bound from the view model; a true value clears every binding in the context, including
        /// this one, while false only stores the value.
        /// </summary>
        [UsedImplicitly]
        public bool IsFinished
        {
            get => _isFinished;
            set
            {
                _isFinished = value;
                if (value)
                {
                    BindingContext.ClearAllBindings();
                }
            }
        }

        [UsedImplicitly] public event EventHandler CurrentWebViewUrlChanged;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // OnLayoutDestroy sets this field to null, so each newly created layout gets a fresh
            // client.
            if (_commonWebViewClient == null)
            {
                _commonWebViewClient = new CommonWebViewClient();
            }

            WebView.SetWebViewClient(_commonWebViewClient);
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);
            // Only page changes are observed here; this view does not subscribe to HTTP errors.
            _commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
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

        protected override void OnLayoutDestroy()
        {
            if (_commonWebViewClient != null)
            {
                _commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
                // A plain WebViewClient replaces the custom one before it is disposed, so the
                // WebView no longer refers to the disposed client.
                WebView.SetWebViewClient(new WebViewClient());
                _commonWebViewClient.Dispose();
                // Clearing the field makes the next OnLayoutCreated build a new client.
                _commonWebViewClient = null;
            }

            base.OnLayoutDestroy();
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<WebViewSignInViewModel>, WebViewSignInViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The WebView loads InitialUrl, visited pages are written to CurrentUrl, and
            // IsFinished is bound in the default direction, from the view model to this view.
            bindingSet.BindUrl(WebView, vm => vm.InitialUrl)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWayToSource)
                .BindProperty(this, v => v.IsFinished, vm => vm.IsFinished);
        }
    }
}
