/*
 * Exposes a file shared to the app under a URI as an ISharedFileAdapter, reading it through the
 * shared attachment reader when asked.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services.Files;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class DroidSharedFileAdapter :
        AsyncInitializationObject,
        ISharedFileAdapter
    {
        private readonly ISharedAttachmentReader _sharedAttachmentReader;
        private readonly string _uri;

        public DroidSharedFileAdapter(string uri, ISharedAttachmentReader sharedAttachmentReader)
        {
            _uri = uri;
            _sharedAttachmentReader = sharedAttachmentReader;
        }

        /// <summary>
        /// Always reports available; the URI is not checked here.
        /// </summary>
        public bool IsAvailable => true;

        /// <summary>
        /// Reads synchronously and returns an already completed task; the cancellation token is not
        /// used.
        /// </summary>
        public Task<IFile> GetAsync(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(_sharedAttachmentReader.GetFile(_uri));
        }
    }
}
