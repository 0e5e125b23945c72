// Stand-in for the Android device and its .NET bindings: a text view's text size.
using Android.Util;

namespace Android.Widget
{
    public partial class TextView
    {
        public void SetTextSize(ComplexUnitType unit, float size)
        {
        }
    }
}
