using Android.Content;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// The adapter of a <see cref="MaterialSpinner"/>'s list.
    /// </summary>
    public sealed class MaterialBindableSpinnerAdapter : BindableSpinnerAdapter
    {
        public MaterialBindableSpinnerAdapter(Context context) : base(context)
        {
        }

        public MaterialSpinner Owner { get; set; }
    }
}
