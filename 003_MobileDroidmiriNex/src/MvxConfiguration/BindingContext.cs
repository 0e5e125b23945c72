using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    /// <summary>
    /// The binding context of the app's views. Its DataContextChanged can be stopped, as a view's
    /// binding behavior does when it lets the view go.
    /// </summary>
    public class BindingContext : MvxAndroidBindingContext, IBindingContext
    {
        public BindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext)
            : base(layoutInflaterHolder, dataContext)
        {
        }

        public bool RaiseOnDataContextChange { get; set; } = true;

        protected override void OnDataContextChange()
        {
            if (RaiseOnDataContextChange)
            {
                base.OnDataContextChange();
            }
        }
    }
}
