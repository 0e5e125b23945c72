using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// An edit text decorated with an error: the text, its input type, filters and gravity go to
    /// the inner edit text.
    /// </summary>
    public class DecoratedEditText : FrameLayout
    {
        #region Fields

        private bool _isFocused;

        #endregion

        #region Constructors

        public DecoratedEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            EditText = new EditText(context);
            AddView(EditText);
            EditText.TextChanged += (sender, e) => TextChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Events

        public event EventHandler TextChanged;

        public event Action<bool> FocusChanged;

        public event Action OnErrorTextClicked;

        /// <summary>
        /// Raised when a view above this one is shown or hidden, with its new visibility.
        /// </summary>
        public event Action<ViewStates> ParentViewVisibilityChanged;

        #endregion

        #region Properties

        public EditText EditText { get; }

        public string Text
        {
            get => EditText.Text;
            set => EditText.Text = value;
        }

        public string TextViewHint
        {
            get => EditText.Hint;
            set => EditText.Hint = value;
        }

        public InputTypes InputType
        {
            get => EditText.InputType;
            set => EditText.InputType = value;
        }

        public GravityFlags TextHorizontalGravity
        {
            get => EditText.Gravity;
            set => EditText.Gravity = value;
        }

        public bool IsFocused => _isFocused;

        public bool ErrorEnabled { get; set; }

        /// <summary>
        /// The error shown under the text while <see cref="ErrorEnabled"/>.
        /// </summary>
        public string Error { get; set; }

        #endregion

        #region Public Methods

        public IInputFilter[] GetFilters()
        {
            return EditText.GetFilters();
        }

        public void SetFilters(IInputFilter[] filters)
        {
            EditText.SetFilters(filters);
        }

        /// <summary>
        /// Takes the underline off the inner edit text: it has no background.
        /// </summary>
        public void RemoveEditTextUnderline()
        {
            EditText.SetBackgroundColor(Android.Graphics.Color.Transparent);
        }

        /// <summary>
        /// Focuses the inner edit text; FocusChanged is raised when it was not focused.
        /// </summary>
        public void SetFocusAndShowKeyboard()
        {
            if (_isFocused)
            {
                return;
            }

            _isFocused = true;
            FocusChanged?.Invoke(true);
        }

        #endregion

        #region Protected Methods

        protected override void OnVisibilityChanged(View changedView, ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            if (changedView != this)
            {
                ParentViewVisibilityChanged?.Invoke(visibility);
            }
        }

        #endregion
    }
}
