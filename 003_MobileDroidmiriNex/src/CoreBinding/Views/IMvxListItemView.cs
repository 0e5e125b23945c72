using Android.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
    /// <summary>
    /// A list row: the view inflated from its template and the item it shows.
    /// </summary>
    public interface IMvxListItemView
    {
        int TemplateId { get; }

        View Content { get; }

        object DataContext { get; set; }
    }
}
