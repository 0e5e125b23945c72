// Stand-in for the Android device and its .NET bindings: closing the app's activities.
namespace Android.App
{
    public partial class Activity
    {
        /// <summary>
        /// Finishes this activity and those below it in its task; the app has this one.
        /// </summary>
        public void FinishAffinity()
        {
            Finish();
        }
    }
}
