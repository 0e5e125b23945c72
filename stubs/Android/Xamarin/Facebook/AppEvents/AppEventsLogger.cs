// Stand-in for the Android device and its .NET bindings: the social network's event logger. There is no
// network here, so the events it is given go nowhere.
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook.AppEvents
{
    public class AppEventsLogger : Java.Lang.Object
    {
        public static AppEventsLogger NewLogger(Context context)
        {
            return new AppEventsLogger();
        }

        public void LogEvent(string eventName, Bundle parameters)
        {
        }
    }
}
