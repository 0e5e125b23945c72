using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// The root screen of an app of the app switcher (trade, copy, funds management).
    /// </summary>
    public interface IAppViewModel : INavigatableViewModel
    {}
}
