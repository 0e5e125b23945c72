// Stand-in for the Android device and its .NET bindings: a text field with a label, an error and
// an end icon. Nothing is drawn.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    /// <summary>
    /// Holds its edit text among its children. The device's side taps the end icon through
    /// <see cref="PerformEndIconClick"/>.
    /// </summary>
    public partial class TextInputLayout : LinearLayout
    {
        private View.IOnClickListener _endIconOnClickListener;

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The first edit text among the children, or null.
        /// </summary>
        public EditText EditText
        {
            get
            {
                for (var i = 0; i < ChildCount; i++)
                {
                    if (GetChildAt(i) is EditText editText)
                    {
                        return editText;
                    }
                }

                return null;
            }
        }

        public string Error { get; set; }

        public bool ErrorEnabled { get; set; }

        /// <summary>
        /// False when no listener is set.
        /// </summary>
        public bool PerformEndIconClick()
        {
            _endIconOnClickListener?.OnClick(this);
            return _endIconOnClickListener != null;
        }

        public void SetEndIconOnClickListener(View.IOnClickListener onClickListener)
        {
            _endIconOnClickListener = onClickListener;
        }
    }
}
