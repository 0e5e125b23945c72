using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// The menu view sets <see cref="IsOpened"/> when it opens or closes, and follows it when
    /// others change it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainMenuVisibilityService))]
    public sealed class MainMenuVisibilityService : IMainMenuVisibilityService
    {
        public bool IsOpened { get; set; }
    }
}
