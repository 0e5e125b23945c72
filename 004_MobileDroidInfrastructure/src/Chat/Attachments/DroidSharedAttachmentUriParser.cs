/*
 * Accepts a shared attachment only when its URI is a content URI that the reader can resolve to a
 * file, and then lets the base class build the back stack that opens it.
 */
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Mobile.Infrastructure.Chat.Attachments;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    public class DroidSharedAttachmentUriParser : SharedAttachmentUriParser
    {
        private readonly ISharedAttachmentReader _sharedAttachmentReader;

        public DroidSharedAttachmentUriParser(ISharedAttachmentReader sharedAttachmentReader,
            IMultiAppBackStackService multiAppBackStackService)
            : base(multiAppBackStackService)
        {
            _sharedAttachmentReader = sharedAttachmentReader;
        }

        public override async Task<IBackStackConfiguration> ParseAsync(string attachmentUri)
        {
            if (!attachmentUri.StartsWith("content://"))
            {
                return null;
            }

            if (_sharedAttachmentReader.GetFile(attachmentUri) == null)
            {
                return null;
            }

            return await CreateBackStackConfiguration(attachmentUri);
        }
    }
}
