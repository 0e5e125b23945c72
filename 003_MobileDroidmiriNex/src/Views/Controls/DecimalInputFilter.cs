using Android.Text;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Lets at most MaxDigitsAfterDot digits be typed after the dot of a number.
    /// </summary>
    public class DecimalInputFilter : Java.Lang.Object, IInputFilter
    {
        public DecimalInputFilter(int maxDigitsAfterDot)
        {
            MaxDigitsAfterDot = maxDigitsAfterDot;
        }

        public int MaxDigitsAfterDot { get; }
    }
}
