using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Keeps the files received in the chat, by file name.
    /// </summary>
    public interface IChatAttachmentStorage
    {
        Task SaveAsync(string fileName, byte[] bytes);

        bool FileExists(string fileName);

        /// <summary>
        /// A path that another app can open, or null when the file is not kept.
        /// </summary>
        Task<string> PrepareFileToOpen(string fileName);

        /// <summary>
        /// The file's content, or null when it is not kept.
        /// </summary>
        Task<byte[]> GetContentAsync(string fileName);
    }
}
