// Stand-in for the Android device and its .NET bindings: styled attributes of a layout element.
using Android.Content.Res;
using Android.Util;

namespace Android.Content
{
    public abstract partial class Context
    {
        /// <summary>
        /// The values that the layout element gives to the app's attributes <paramref name="attrs"/>,
        /// in their order.
        /// </summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
        {
            return new TypedArray(this, set, attrs);
        }
    }
}
