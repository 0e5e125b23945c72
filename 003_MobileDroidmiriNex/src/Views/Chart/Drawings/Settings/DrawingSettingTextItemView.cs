/*
 * Binds a row with a text field for a drawing's text parameter. The text is bound with validation
 * to Value. MaxLength is pushed into MaxTextLength, whose setter replaces the field's input
 * filters with a length filter. The hint comes from localized strings, and the text colour is set
 * to black on each attach.
 */
using Android.Text;
using Android.Views;
using Core.Binding.Bindings;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingTextItemView : BaseRecyclerViewHolder<TextParameterViewModel>
    {
        /// <summary>
        /// Holds the last limit that was set, so the getter can report it. The limit itself is
        /// enforced by the input filter.
        /// </summary>
        private int _maxTextLength;
        
        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.text_input_layout_parameter);

        public int MaxTextLength
        {
            get => _maxTextLength;
            set
            {
                _maxTextLength = value;
                // SetFilters replaces any existing filters, so this length filter becomes the only
                // one. With a value of 20, at most 20 characters can be typed. If the layout is
                // not found, the value is still stored but no filter is applied.
                TextInputLayout?.EditText.SetFilters(new IInputFilter[]
                {
                    new InputFilterLengthFilter(value)
                });
            }
        }

        public DrawingSettingTextItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TextParameterViewModel>, TextParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindTextWithValidation(TextInputLayout, vm => vm.Value)
                .BindProperty(this, v => v.MaxTextLength, vm => vm.MaxLength);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            TextInputLayout.Hint = MobileStrings.TextAsSubject;
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Applied on every attach, so a recycled row gets black text again.
            TextInputLayout.EditText.SetTextColor(Android.Resource.Color.Black.ColorFromResourceId());
        }
    }
}
