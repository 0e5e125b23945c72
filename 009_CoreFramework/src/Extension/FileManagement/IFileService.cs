using System.Threading.Tasks;

namespace Core.Framework.Extension.FileManagement
{
    /// <summary>
    /// The device's file system.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Creates the directory and its parents when they are missing.
        /// </summary>
        void EnsureDirectoryExists(string path);

        bool FileExists(string path);

        /// <summary>
        /// Writes the file anew, replacing one that is there.
        /// </summary>
        Task WriteAllBytesAsync(string path, byte[] data);
    }
}
