using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Services.Files
{
    /// <summary>
    /// Gives access to a file shared with the app.
    /// </summary>
    public interface ISharedFileAdapter
    {
        bool IsAvailable { get; }

        Task<IFile> GetAsync(IPublicCancellationToken cancellationToken);
    }
}
