using Android.Content;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Services
{
    /// <summary>
    /// Puts the text on the device's clipboard as plain text, labelled with itself.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICopyTextToClipboardService))]
    public sealed class DroidCopyTextToClipboardService : ICopyTextToClipboardService
    {
        public void CopyToClipboard(string text)
        {
            var clipboard = (ClipboardManager)Android.App.Application.Context.GetSystemService(Context.ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText(text, text);
        }
    }
}
