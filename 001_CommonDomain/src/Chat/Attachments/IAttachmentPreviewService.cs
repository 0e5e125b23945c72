using System.Threading.Tasks;

namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Opens a chat attachment in another app.
    /// </summary>
    public interface IAttachmentPreviewService
    {
        Task PreviewAsync(string fileWithPath);
    }
}
