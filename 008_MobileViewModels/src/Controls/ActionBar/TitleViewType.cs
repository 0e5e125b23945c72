namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// Which title view an action bar shows.
    /// </summary>
    public enum TitleViewType
    {

    }
}
