/*
 * A spinner row for any item that shows the item itself as its text, using the base default
 * converter because null is passed, and colours that text white.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner row for the dark theme: the item's own text, in white.
    /// </summary>
    public sealed class DarkThemeTemporaryTextSpinnerItemView : PlainTextSpinnerItemView<object, object>
    {
        public DarkThemeTemporaryTextSpinnerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId, item => item, null)
        {
            Initialize();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PlainTextSpinnerItemView<object, object>, object> bindingSet)
        {
            // The white colour is set once, before the base adds the text binding, and does not
            // change with the item.
            TextView.SetTextColor(TextView.Context.Resources.GetColor(Resource.Color.text_white));
            base.CreateBindings(bindingSet);
        }
    }
}
