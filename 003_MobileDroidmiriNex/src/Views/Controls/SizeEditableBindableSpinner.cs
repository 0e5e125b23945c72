/*
 * Holds the state of an editable size spinner. A bindable adapter built in the constructor
 * supplies the drop-down list from ItemsSource, while the text, the input filters, the error and
 * the colours are plain properties. Setting Text raises TextChanged only when the stored value
 * changes, which lets a binding follow it.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner whose text, the size, can also be typed, with an error shown under it. Its list
    /// offers the preset sizes of <see cref="ItemsSource"/>.
    /// </summary>
    public class SizeEditableBindableSpinner : FrameLayout
    {
        private string _text = string.Empty;
        private IInputFilter[] _filters = Array.Empty<IInputFilter>();

        public SizeEditableBindableSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The same item layout serves both the closed spinner and its drop-down rows.
            Adapter = new BindableSpinnerAdapter(context)
            {
                ItemTemplateId = Resource.Layout.control_rect_spinner_quantity_item,
                DropDownItemTemplateId = Resource.Layout.control_rect_spinner_quantity_item
            };
        }

        public event EventHandler TextChanged;

        public BindableSpinnerAdapter Adapter { get; }

        [SetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public bool ErrorEnabled { get; set; }

        public string Error { get; set; }

        public GravityFlags TextHorizontalGravity { get; set; }

        public Color PrimaryColor { get; private set; }

        public Color SecondaryColor { get; private set; }

        public string Text
        {
            get => _text;
            set
            {
                // The comparison runs before null is mapped to empty. With Text empty, setting
                // null fails this check, stores an empty string again and still raises
                // TextChanged.
                if (_text == value)
                {
                    return;
                }

                // Null is stored as an empty string, and the field starts empty, so the getter
                // never returns null.
                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IInputFilter[] GetFilters() => _filters;

        public void SetFilters(IInputFilter[] filters)
        {
            // Null becomes an empty array, so GetFilters never returns null.
            _filters = filters ?? Array.Empty<IInputFilter>();
        }

        /// <summary>
        /// The colour of the typed size.
        /// </summary>
        public void SetPrimaryColors(Color color)
        {
            PrimaryColor = color;
        }

        /// <summary>
        /// The colour of the list's arrow and underline.
        /// </summary>
        public void SetSecondaryColors(Color color)
        {
            SecondaryColor = color;
        }
    }
}
