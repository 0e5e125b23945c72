namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// A view model shown as one tab of a pager, under its title.
    /// </summary>
    public interface ITabViewModel : IViewModel, ITitleProvider
    {
    }
}
