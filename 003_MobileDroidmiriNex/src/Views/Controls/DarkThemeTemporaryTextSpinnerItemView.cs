using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A spinner row for the dark theme: the item's own text, in white.
    /// </summary>
    public sealed class DarkThemeTemporaryTextSpinnerItemView : BaseListItemView<DarkThemeTemporaryTextSpinnerItemView, object>
    {
        public DarkThemeTemporaryTextSpinnerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
            Initialize();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DarkThemeTemporaryTextSpinnerItemView, object> bindingSet)
        {
            base.CreateBindings(bindingSet);
            var textView = (TextView)Content;
            textView.SetTextColor(textView.Context.Resources.GetColor(Resource.Color.text_white));
            bindingSet.BindProperty(textView, v => v.Text, item => item, ToStringConverter<object>.Instance, bindMode: BindingMode.OneWay);
        }
    }
}
