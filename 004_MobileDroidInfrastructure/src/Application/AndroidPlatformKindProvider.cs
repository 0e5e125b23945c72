/*
 * Answers platform questions for Android with constants: IsAndroid is true and every iOS and Mac
 * flag is false.
 */
using Mobile.ViewModels.Services;

namespace Mobile.Droid.Infrastructure.Application
{
    public class AndroidPlatformKindProvider : IPlatformKindProvider
    {
        public bool IsAndroid => true;
        public bool IsIos => false;
        public bool IsIos13OrAbove => false;
        public bool IsMac => false;

        public string GetStringForGetRequest()
        {
            return "Android";
        }
    }
}
