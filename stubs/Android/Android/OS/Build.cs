// Stand-in for the Android device and its .NET bindings: the device's build.
namespace Android.OS
{
    public static class Build
    {
        /// <summary>
        /// The stand-in device runs API level 33.
        /// </summary>
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)33;
        }
    }
}
