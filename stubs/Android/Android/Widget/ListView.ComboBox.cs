// Stand-in for the Android device and its .NET bindings: a list's choice mode and chosen row, which is not kept.
namespace Android.Widget
{
    public partial class ListView
    {
        public ChoiceMode ChoiceMode { get; set; }

        public void SetSelection(int position)
        {
        }
    }
}
