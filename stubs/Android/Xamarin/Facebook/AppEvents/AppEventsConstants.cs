// Stand-in for the Android device and its .NET bindings: the social network's event and parameter names.
namespace Xamarin.Facebook.AppEvents
{
    public static class AppEventsConstants
    {
        public const string EventNameCompletedRegistration = "completed_registration";

        public const string EventParameterRegistrationMethod = "registration_method";
    }
}
