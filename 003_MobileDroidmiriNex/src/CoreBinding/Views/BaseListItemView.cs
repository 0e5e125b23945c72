using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// A list row with its own binding context: its template is inflated through that context, and
    /// the item it shows is the context's data context.
    /// </summary>
    public class BaseListItemView : Java.Lang.Object, IMvxListItemView, IMvxBindingContextOwner
    {
        #region Constructors

        public BaseListItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var bindingContext = new MvxConfiguration.BindingContext(layoutInflaterHolder, null);
            AndroidBindingContext = bindingContext;
            TemplateId = templateId;
            Content = bindingContext.BindingInflate(templateId, parent, false);
            Content.Tag = this;
            bindingContext.DataContext = dataContext;
        }

        #endregion

        #region Properties

        public IMvxAndroidBindingContext AndroidBindingContext { get; }

        public IMvxBindingContext BindingContext => AndroidBindingContext;

        public int TemplateId { get; }

        public View Content { get; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Binds the row once it is made; a row with no bindings has nothing to do.
        /// </summary>
        public virtual void Initialize()
        {
        }

        #endregion
    }
}
