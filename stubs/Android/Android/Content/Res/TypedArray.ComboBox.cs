// Stand-in for the Android device and its .NET bindings: text and dimension attributes of a layout element.
namespace Android.Content.Res
{
    public partial class TypedArray
    {
        public string GetString(int index)
        {
            return _values[index];
        }

        /// <summary>
        /// The dimension ("12dp", "12sp", "12px") in pixels, or the default.
        /// </summary>
        public float GetDimension(int index, float defValue)
        {
            return _values[index] == null ? defValue : Resources.DimensionOf(_values[index].Trim());
        }
    }
}
