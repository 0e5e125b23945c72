/*
 * Keeps a single flag for which side is highlighted and flips it on every click of the layout. The
 * setter raises the change event only when the value differs, so a binding that writes the same
 * value raises nothing.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A switch between a left and a right option; a tap moves the highlight to the other side.
    /// </summary>
    public class TwoSideSwitch : FrameLayout
    {
        private bool _isHighlightingRightOption;

        public TwoSideSwitch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Click += OnClick;
        }

        public event EventHandler IsHighlightingRightOptionChanged;

        public bool IsHighlightingRightOption
        {
            get => _isHighlightingRightOption;
            set
            {
                if (_isHighlightingRightOption == value)
                {
                    return;
                }

                _isHighlightingRightOption = value;
                IsHighlightingRightOptionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            // The click goes through the property rather than the field, so a tap also raises
            // IsHighlightingRightOptionChanged.
            IsHighlightingRightOption = !IsHighlightingRightOption;
        }
    }
}
