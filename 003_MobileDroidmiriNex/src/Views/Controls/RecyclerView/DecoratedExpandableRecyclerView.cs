/*
 * An expandable version of the decorated recycler view. The constructor turns off item animations
 * and installs an expandable adapter built from the header, footer and item template ids that the
 * base class reads. The bindable ExpandableCollectionAdapter property forwards its value to that
 * adapter, which uses it as its collection source.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using Android.Runtime;
using Android.Content;
using Android.Util;
using Core.Binding.Attributes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    [Register("mirinex.DecoratedExpandableRecyclerView")]
    public sealed class DecoratedExpandableRecyclerView : DecoratedRecyclerViewBase
    {
        public DecoratedExpandableRecyclerView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            SetItemAnimator(null);
            Adapter = new DecoratedExpandableRecyclerViewAdapter(context, HeaderId, FooterId)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId)
            };
        }

        private new DecoratedExpandableRecyclerViewAdapter Adapter
        {
            get => base.Adapter as DecoratedExpandableRecyclerViewAdapter;
            set => base.Adapter = value;
        }

        [SetToNullAfterBinding]
        public IExpandableCollectionAdapter ExpandableCollectionAdapter
        {
            get => Adapter?.ExpandableCollectionAdapter;
            set
            {
                // If the base adapter is missing or of another type, the `as` cast yields null and
                // the assigned value is dropped.
                if (Adapter != null)
                {
                    Adapter.ExpandableCollectionAdapter = value;
                }
            }
        }
    }
}
