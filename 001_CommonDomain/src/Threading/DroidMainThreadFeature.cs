namespace Common.Domain.Threading
{
    /// <summary>
    /// Whether the Android app runs its domain on <see cref="Common.Domain.Async.MainThread"/>
    /// rather than on the thread that starts it.
    /// </summary>
    public static class DroidMainThreadFeature
    {
        public static bool IsOn => true;
    }
}
