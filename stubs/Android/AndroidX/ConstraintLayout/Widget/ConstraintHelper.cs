// Stand-in for the Android device and its .NET bindings: a constraint layout's helper that refers to other views of the layout by id.
using Android.Content;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintHelper : View
    {
        private readonly int[] _referencedIds;

        public ConstraintHelper(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // app:constraint_referenced_ids lists the views by their id names, comma-separated.
            var names = attrs?.GetAttributeValue("http://schemas.android.com/apk/res-auto", "constraint_referenced_ids") ?? string.Empty;
            _referencedIds = System.Array.ConvertAll(names.Split(',', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries),
                name => context.Resources.GetIdentifier(name, "id", null));
        }

        public int[] GetReferencedIds()
        {
            return (int[])_referencedIds.Clone();
        }
    }
}
