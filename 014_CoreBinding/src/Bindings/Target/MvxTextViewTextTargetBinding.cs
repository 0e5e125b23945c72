using Android.Text;
using Android.Widget;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a text view's text; an edit text is two-way by default, and its edits go back to the
    /// source. The same text is not set again, so an edit in progress is left alone.
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxTargetBinding<TextView, string>
    {
        private bool _isSubscribed;

        public MvxTextViewTextTargetBinding(TextView target)
            : base(target)
        {
        }

        public override BindingMode DefaultMode => Target is EditText ? BindingMode.TwoWay : BindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            Target.TextChanged += OnTextChanged;
            _isSubscribed = true;
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            if (target.Text != (value ?? ""))
            {
                target.Text = value;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_isSubscribed)
            {
                Target.TextChanged -= OnTextChanged;
            }
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            FireValueChanged(Target.Text);
        }
    }
}
