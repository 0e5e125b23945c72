// Stand-in for the Android device and its .NET bindings: where a touch falls in a text view's text.
namespace Android.Widget
{
    public partial class TextView
    {
        /// <summary>
        /// The width of one character here: the text runs on one line in a fixed-width font.
        /// </summary>
        public const float CharWidth = 10f;

        /// <summary>
        /// The offset in the text nearest to the point (<paramref name="x"/>, <paramref name="y"/>).
        /// </summary>
        public int GetOffsetForPosition(float x, float y)
        {
            var length = Text?.Length ?? 0;
            return System.Math.Clamp((int)(x / CharWidth), 0, length);
        }
    }
}
