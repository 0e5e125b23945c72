using Common.Domain.Services.Files;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Reads files that other apps share with this one.
    /// </summary>
    public interface ISharedAttachmentReader
    {
        /// <summary>
        /// The file behind the shared URI, or null when it cannot be read.
        /// </summary>
        IFile GetFile(string uri);
    }
}
