// Stand-in for the Android device and its .NET bindings: a list's choice mode and chosen row.
namespace Android.Widget
{
    public partial class ListView
    {
        public ChoiceMode ChoiceMode { get; set; }

        public int SelectedItemPosition { get; private set; } = InvalidPosition;

        public void SetSelection(int position)
        {
            SelectedItemPosition = position;
        }
    }
}
