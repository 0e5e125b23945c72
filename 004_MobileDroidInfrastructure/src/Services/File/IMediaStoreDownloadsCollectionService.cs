using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Services.File
{
    /// <summary>
    /// The device's shared Downloads collection.
    /// </summary>
    public interface IMediaStoreDownloadsCollectionService
    {
        /// <summary>
        /// Stores the file and gives its address, or null when it could not be stored.
        /// </summary>
        Task<string> AddFile(string fileName, byte[] bytes);

        bool IsUriAvailable(string uri);

        Task<byte[]> GetContent(string uri);
    }
}
