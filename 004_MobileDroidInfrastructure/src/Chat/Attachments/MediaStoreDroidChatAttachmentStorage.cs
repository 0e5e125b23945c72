/*
 * Stores chat attachments in the media store downloads collection and remembers, in a lazily
 * loaded memento, which URI each file name was saved under. Every lookup goes through that
 * name-to-URI map, so only names present in the memento can be found, checked or opened.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Mobile.Droid.Infrastructure.Services.File;

namespace Mobile.Droid.Infrastructure.Chat.Attachments
{
    public class MediaStoreDroidChatAttachmentStorage : IChatAttachmentStorage
    {
        private readonly IMediaStoreDownloadsCollectionService _mediaStoreDownloadsCollectionService;
        private readonly Lazy<ChatAttachmentsMemento> _memento;
        private readonly ITemporarySharedFilesService _temporarySharedFilesService;

        public MediaStoreDroidChatAttachmentStorage(ITemporarySharedFilesService temporarySharedFilesService,
            IMediaStoreDownloadsCollectionService mediaStoreDownloadsCollectionService,
            Lazy<ChatAttachmentsMemento> memento)
        {
            _temporarySharedFilesService = temporarySharedFilesService;
            _mediaStoreDownloadsCollectionService = mediaStoreDownloadsCollectionService;
            _memento = memento;
        }

        public async Task SaveAsync(string fileName, byte[] bytes)
        {
            var uriAfterSaving = await _mediaStoreDownloadsCollectionService.AddFile(fileName, bytes);

            // A null URI from AddFile leaves the map unchanged, so later lookups report this name
            // as missing.
            if (uriAfterSaving == null)
            {
                return;
            }

            // Indexer assignment, so saving the same name again replaces the earlier URI instead
            // of throwing.
            _memento.Value.Attachments[fileName] = uriAfterSaving;
        }

        public bool FileExists(string fileName)
        {
            var fileUri = GetFileUri(fileName);

            if (fileUri == null)
            {
                return false;
            }
            // A mapped URI is not enough; the media store must still report it as available.
            return _mediaStoreDownloadsCollectionService.IsUriAvailable(fileUri);
        }

        public async Task<string> PrepareFileToOpen(string fileName)
        {
            var content = await GetContentAsync(fileName);

            if (content == null)
            {
                return default;
            }

            // Unknown names yield null; otherwise the content is copied into a temporary shared
            // file and that call's result is returned.
            return await _temporarySharedFilesService.CreateTemporaryFile(fileName, content, false);
        }

        public async Task<byte[]> GetContentAsync(string fileName)
        {
            var fileUri = GetFileUri(fileName);

            if (fileUri == null)
            {
                return default;
            }

            return await _mediaStoreDownloadsCollectionService.GetContent(fileUri);
        }

        private string GetFileUri(string fileName)
        {
            var memento = _memento.Value;

            if (!memento.Attachments.ContainsKey(fileName))
            {
                return null;
            }

            return memento.Attachments[fileName];
        }
    }
}
