using Android.Content;
using Core.Container.Attributes;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure.Services
{
    /// <summary>
    /// Asks the device, from the main activity, to view the address: its browser opens it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBrowserService))]
    public sealed class DroidBrowserService : IBrowserService
    {
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        public DroidBrowserService(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void OpenUrl(string url)
        {
            _mainActivityProvider.MainActivity.StartActivity(new Intent(Intent.ActionView).SetData(Android.Net.Uri.Parse(url)));
        }
    }
}
