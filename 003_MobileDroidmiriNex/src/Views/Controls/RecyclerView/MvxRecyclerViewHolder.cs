using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// A list item's view holder with its own binding context: the item it shows is the context's
    /// data context.
    /// </summary>
    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxBindingContextOwner
    {
        #region Constructors

        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView)
        {
            AndroidBindingContext = context;
        }

        #endregion

        #region Properties

        public IMvxAndroidBindingContext AndroidBindingContext { get; }

        public IMvxBindingContext BindingContext => AndroidBindingContext;

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called when the item's view is shown in its list.
        /// </summary>
        public virtual void OnAttachedToWindow()
        {
        }

        /// <summary>
        /// Called when the item's view leaves its list.
        /// </summary>
        public virtual void OnDetachedFromWindow()
        {
        }

        #endregion
    }
}
