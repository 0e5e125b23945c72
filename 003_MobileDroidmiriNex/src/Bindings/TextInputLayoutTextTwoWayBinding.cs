using Android.Text;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Target;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Binds the text of the layout's edit text in the given mode (two-way for the default): the
    /// user's edits go back to the source. The same text is not set again.
    /// </summary>
    public class TextInputLayoutTextTwoWayBinding : MvxTargetBinding<TextInputLayout, string>
    {
        private readonly BindingMode _mode;
        private bool _isSubscribed;

        public TextInputLayoutTextTwoWayBinding(TextInputLayout target, BindingMode mode)
            : base(target)
        {
            _mode = mode;
        }

        public override BindingMode DefaultMode => _mode == BindingMode.Default ? BindingMode.TwoWay : _mode;

        public override void SubscribeToEvents()
        {
            if (Target.EditText != null)
            {
                Target.EditText.TextChanged += OnTextChanged;
                _isSubscribed = true;
            }
        }

        protected override void SetValueImpl(TextInputLayout target, string value)
        {
            var editText = target.EditText;
            if (editText != null && editText.Text != (value ?? ""))
            {
                editText.Text = value;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_isSubscribed)
            {
                Target.EditText.TextChanged -= OnTextChanged;
            }
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            FireValueChanged(Target.EditText.Text);
        }
    }
}
