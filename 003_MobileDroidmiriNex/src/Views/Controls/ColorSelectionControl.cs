using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A labelled colour swatch; a tap is handled by its owner, and a colour set on it raises
    /// <see cref="ColorChanged"/> so a two-way binding reads it back.
    /// </summary>
    public sealed class ColorSelectionControl : LinearLayout
    {
        private Color _color;

        public ColorSelectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler ColorChanged;

        public string Text { get; set; }

        public int StyleResourceId { get; private set; }

        public Color Color
        {
            get => _color;
            set
            {
                if (!_color.Equals(value))
                {
                    _color = value;
                    ColorChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void SetStyle(int styleResourceId)
        {
            StyleResourceId = styleResourceId;
        }
    }
}
