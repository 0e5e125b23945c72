// Stand-in for the Android device and its .NET bindings: a text view's text size, kept with its unit.
using Android.Util;

namespace Android.Widget
{
    public partial class TextView
    {
        public float TextSize { get; private set; }

        public ComplexUnitType TextSizeUnit { get; private set; } = ComplexUnitType.Sp;

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSizeUnit = unit;
            TextSize = size;
        }
    }
}
