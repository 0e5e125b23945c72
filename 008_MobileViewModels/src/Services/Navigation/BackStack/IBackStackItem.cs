namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// One entry of the navigation's back stack, held by the view that shows it.
    /// </summary>
    public interface IBackStackItem
    {
    }
}
