using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command, when it can, each time the list is scrolled to its bottom.
    /// </summary>
    public class ScrolledToBottomBinding : CommandTargetBinding<DecoratedRecyclerView>
    {
        public ScrolledToBottomBinding(DecoratedRecyclerView target)
            : base(target)
        {
            target.ScrolledToBottom += OnScrolledToBottom;
        }

        protected override void Dispose(bool isDisposing)
        {
            Target.ScrolledToBottom -= OnScrolledToBottom;
            base.Dispose(isDisposing);
        }

        private void OnScrolledToBottom()
        {
            TryExecute();
        }
    }
}
