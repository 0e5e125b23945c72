/*
 * Converts a double to a float for APIs that take single precision.
 */
namespace Mobile.Droid.miriNex.Extensions
{
    public static class DoubleExtensions
    {
        public static float ToFloat(this double value)
        {
            // Narrowing cast: the value is rounded to the nearest float, and magnitudes beyond
            // float's range become infinity.
            return (float)value;
        }
    }
}
