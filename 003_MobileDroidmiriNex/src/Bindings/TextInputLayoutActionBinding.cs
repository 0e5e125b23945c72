/*
 * Sends taps on a text input layout's end icon to the bound command. A Java click listener
 * receives the tap and calls back into this binding.
 */
using Android.Views;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// A tap on the layout's end icon runs the bound command, when it can.
    /// </summary>
    public class TextInputLayoutActionBinding : CommandTargetBinding<TextInputLayout>
    {
        public TextInputLayoutActionBinding(TextInputLayout target)
            : base(target)
        {
            // The listener holds a reference to this binding, so the layout keeps the binding
            // alive until Dispose clears the listener.
            target.SetEndIconOnClickListener(new EndIconClickListener(this));
        }

        protected override void Dispose(bool isDisposing)
        {
            Target.SetEndIconOnClickListener(null);
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// It extends Java.Lang.Object because Android needs a Java object to call
        /// View.IOnClickListener on.
        /// </summary>
        private sealed class EndIconClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly TextInputLayoutActionBinding _binding;

            public EndIconClickListener(TextInputLayoutActionBinding binding)
            {
                _binding = binding;
            }

            public void OnClick(View v)
            {
                _binding.TryExecute();
            }
        }
    }
}
