using Android.OS;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BundleExtensions
    {
        /// <summary>
        /// The bundle, or null when it holds nothing, so that an empty bundle reads as a fresh start.
        /// </summary>
        public static Bundle NullifyIfEmpty(this Bundle self)
        {
            return self == null || self.IsEmpty ? null : self;
        }
    }
}
