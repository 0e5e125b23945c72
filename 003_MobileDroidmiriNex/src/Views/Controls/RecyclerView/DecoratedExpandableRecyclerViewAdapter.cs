/*
 * An adapter that feeds an expandable collection adapter into the decorated base adapter. It
 * passes a new EmptyRecyclerViewAdapterEventsListener to the base instead of the owning view.
 * Setting ExpandableCollectionAdapter stores the value and hands it to SetCollectionAdapter.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using Android.Content;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    internal class DecoratedExpandableRecyclerViewAdapter : DecoratedRecyclerViewAdapter
    {
        public DecoratedExpandableRecyclerViewAdapter(Context context, int headerId, int footerId)
            : base(context, headerId, footerId, new EmptyRecyclerViewAdapterEventsListener())
        {
        }

        /// <summary>
        /// The getter returns this stored value rather than reading it back from the base adapter.
        /// </summary>
        private IExpandableCollectionAdapter _expandableCollectionAdapter;

        public IExpandableCollectionAdapter ExpandableCollectionAdapter
        {
            get => _expandableCollectionAdapter;
            set
            {
                _expandableCollectionAdapter = value;
                SetCollectionAdapter(value);
            }
        }
    }
}
