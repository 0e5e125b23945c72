// Stand-in for the Android device and its .NET bindings: a text field's box colour.
using Android.Content.Res;

namespace Google.Android.Material.TextField
{
    public partial class TextInputLayout
    {
        public void SetBoxBackgroundColorStateList(ColorStateList boxBackgroundColorStateList)
        {
        }
    }
}
