using System.Collections.Generic;
using Android.OS;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Copies the pairs into a new <see cref="Bundle"/> as string values.
        /// </summary>
        public static Bundle ToBundle(this Dictionary<string, string> data)
        {
            var bundle = new Bundle();
            foreach (var pair in data)
            {
                bundle.PutString(pair.Key, pair.Value);
            }

            return bundle;
        }
    }
}
