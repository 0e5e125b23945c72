/*
 * A drop-down picker built from a TextInputLayout and an AutoCompleteTextView. The text view can
 * be neither focused nor typed into, so it is filled only from the adapter's items or through
 * Text. The constructor inflates the layout, applies the text size from the editTextStyle
 * attribute and installs a MaterialBindableSpinnerAdapter that uses the same template for items
 * and drop-down rows. Text changes are normalised through the adapter before TextChanged is raised
 * to listeners.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Core.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using System.Collections;

// ReSharper disable once CheckNamespace
namespace Mobile.Droid.miriNex.Views.Controls
{
    [Android.Runtime.Register("mirinex.MaterialSpinner")]
    public sealed class MaterialSpinner : FrameLayout
    {
        private Color _boxBackgroundColor;

        public MaterialSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.view_material_spinner, this, true);
            using AndroidContextExtensions.DisposableTypedArray styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, new[] { Resource.Attribute.editTextStyle });

            // Reads index 0 of the obtained attributes, which is editTextStyle as requested above.
            // With no value, the layout's text size is kept.
            int? editTextStyle = styledAttributes.Array.GetDimensionPixelSize(0);
            if (editTextStyle.HasValue)
            {
                EditText.SetTextSize(ComplexUnitType.Px, editTextStyle.Value);
            }
            // Not focusable and with a null input type, so no keyboard opens and the user can only
            // choose from the list.
            EditText.Focusable = false;
            EditText.InputType = InputTypes.Null;

            EditText.Adapter = new MaterialBindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.control_rect_spinner_quantity_item,
                ItemTemplateId = Resource.Layout.control_rect_spinner_quantity_item
            };
        }

        /// <summary>
        /// Casts the adapter installed in the constructor. It would throw if the text view's
        /// adapter were replaced with another type.
        /// </summary>
        public MaterialBindableSpinnerAdapter Adapter => (MaterialBindableSpinnerAdapter)EditText.Adapter;

        public string Text
        {
            get => EditText.Text;
            [JetBrains.Annotations.UsedImplicitly]
            set => EditText.Text = value;
        }

        public string Hint
        {
            get => TextInputLayout.Hint;
            set => TextInputLayout.Hint = value;
        }

        public Color BoxBackgroundColor
        {
            get => _boxBackgroundColor;
            set
            {
                _boxBackgroundColor = value;
                // A single-colour state list, so the box background is the same in every state.
                var colorStateList = ColorStateList.ValueOf(_boxBackgroundColor);
                TextInputLayout.SetBoxBackgroundColorStateList(colorStateList);
            }
        }

        [SetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            [JetBrains.Annotations.UsedImplicitly]
            set => Adapter.ItemsSource = value;
        }

        [JetBrains.Annotations.UsedImplicitly]
        public event System.EventHandler TextChanged;

        /// <summary>
        /// Subscribed on attach and removed in OnDetachedFromWindow, so each attachment has exactly
        /// one handler.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            EditText.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object sender, System.EventArgs e)
        {
            // When the adapter recognises the text as a raw value, the display text of that item
            // replaces it and the handler returns without raising TextChanged. The assignment
            // re-enters this handler, and that pass raises TextChanged once the text no longer
            // needs replacing.
            if (Adapter.IsRawValue(EditText.Text, out int index))
            {
                string itemStringValue = Adapter.GetItemText(index);
                if (EditText.Text != itemStringValue)
                {
                    EditText.Text = itemStringValue;
                    return;
                }
            }

            TextChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            EditText.TextChanged -= OnTextChanged;
            base.OnDetachedFromWindow();
        }

        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.materialSpinnerTextInputLayout);
        private AutoCompleteTextView EditText => FindViewById<AutoCompleteTextView>(Resource.Id.materialSpinnerEditText);
    }
}
