using System.Collections.Generic;
using Android.Views;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ViewGroupExtensions
    {
        /// <summary>
        /// The group's own children, in order; not their children.
        /// </summary>
        public static IEnumerable<View> EnumerateDirectChildren(this ViewGroup viewGroup)
        {
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                yield return viewGroup.GetChildAt(i);
            }
        }
    }
}
