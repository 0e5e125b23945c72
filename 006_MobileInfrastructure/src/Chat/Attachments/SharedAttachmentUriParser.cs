using System.Threading.Tasks;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Chat.Attachments
{
    /// <summary>
    /// Turns the address of a file that another app shared into the back stack that opens it.
    /// </summary>
    public abstract class SharedAttachmentUriParser
    {
        private readonly IMultiAppBackStackService _multiAppBackStackService;

        protected SharedAttachmentUriParser(IMultiAppBackStackService multiAppBackStackService)
        {
            _multiAppBackStackService = multiAppBackStackService;
        }

        /// <summary>
        /// Null when the address is not one of a shared file that can be read.
        /// </summary>
        public abstract Task<IBackStackConfiguration> ParseAsync(string attachmentUri);

        protected Task<IBackStackConfiguration> CreateBackStackConfiguration(string attachmentUri)
        {
            return _multiAppBackStackService.CreateForSharedAttachmentAsync(attachmentUri);
        }
    }
}
