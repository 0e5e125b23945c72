// Stand-in for the Android device and its .NET bindings: a text field's box colour, kept.
using Android.Content.Res;

namespace Google.Android.Material.TextField
{
    public partial class TextInputLayout
    {
        public ColorStateList BoxBackgroundColorStateList { get; private set; }

        public void SetBoxBackgroundColorStateList(ColorStateList boxBackgroundColorStateList)
        {
            BoxBackgroundColorStateList = boxBackgroundColorStateList;
        }
    }
}
