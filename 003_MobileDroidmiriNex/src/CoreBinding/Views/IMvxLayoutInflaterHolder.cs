using Android.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// Something that holds the layout inflater of its views' context.
    /// </summary>
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }
}
