/*
 * Builds a decorated recycler view whose adapter gets the header, the footer and one layout shared
 * by every row. It then removes the item animator, so inserted, moved and removed rows are redrawn
 * at once.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// Plain decorated list whose rows appear, move and leave without animation.
    /// </summary>
    [Register("mirinex.DecoratedRecyclerViewWithoutAnimator")]
    public sealed class DecoratedRecyclerViewWithoutAnimator : DecoratedRecyclerViewBase
    {
        public DecoratedRecyclerViewWithoutAnimator(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            Adapter = new DecoratedRecyclerViewAdapter(context, HeaderId, FooterId, this)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(ListItemTemplateId)
            };
            // A null animator turns off the change animations that a RecyclerView would otherwise
            // run.
            SetItemAnimator(null);
        }
    }
}
