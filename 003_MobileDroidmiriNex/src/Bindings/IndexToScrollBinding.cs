using Core.Binding.Bindings.Target;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Scrolls the list to the row at the index; null leaves it where it is.
    /// </summary>
    public class IndexToScrollBinding : MvxTargetBinding<DecoratedRecyclerViewBase, int?>
    {
        public IndexToScrollBinding(DecoratedRecyclerViewBase target)
            : base(target)
        {
        }

        protected override void SetValueImpl(DecoratedRecyclerViewBase target, int? value)
        {
            if (value.HasValue)
            {
                target.ScrollToPosition(value.Value);
            }
        }
    }
}
