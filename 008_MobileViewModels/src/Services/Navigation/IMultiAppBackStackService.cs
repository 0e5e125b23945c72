using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// The back stacks of the apps of the app switcher.
    /// </summary>
    public interface IMultiAppBackStackService
    {
        /// <summary>
        /// The current app's back stack with the chat opened on the shared file on top.
        /// </summary>
        Task<IBackStackConfiguration> CreateForSharedAttachmentAsync(string attachmentUri);
    }
}
