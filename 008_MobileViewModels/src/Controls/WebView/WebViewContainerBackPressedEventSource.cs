/*
 * Forwards back presses from the web view container to subscribers of BackPressed; as a singleton,
 * every subscriber shares this one source.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Controls.WebView
{
    [Export(InstanceKind.Singleton, typeof(IWebViewContainerBackPressedEventSource))]
    public sealed class WebViewContainerBackPressedEventSource : IWebViewContainerBackPressedEventSource
    {
        public event Action BackPressed;

        public void Raise()
        {
            BackPressed.Raise();
        }
    }
}
