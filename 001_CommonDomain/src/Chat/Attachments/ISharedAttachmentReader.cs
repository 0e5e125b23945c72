using Common.Domain.Services.Files;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Reads a file that another app shared with this one.
    /// </summary>
    public interface ISharedAttachmentReader
    {
        /// <summary>
        /// The file behind <paramref name="uri"/>, or null when it cannot be read.
        /// </summary>
        IFile GetFile(string uri);
    }
}
