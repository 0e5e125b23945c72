// Stand-in for the Android device and its .NET bindings: a view's vertical shift.
namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// Pixels the view is shifted down from where its parent lays it out.
        /// </summary>
        public float TranslationY { get; set; }
    }
}
