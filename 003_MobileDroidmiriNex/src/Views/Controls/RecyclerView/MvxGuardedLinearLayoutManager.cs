using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>
    /// The lists' default one-column layout.
    /// </summary>
    public class MvxGuardedLinearLayoutManager : LinearLayoutManager
    {
        public MvxGuardedLinearLayoutManager(Context context) : base(context)
        {
        }
    }
}
