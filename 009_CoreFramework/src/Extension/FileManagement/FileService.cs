/*
 * Forwards each file operation directly to the matching System.IO call.
 */
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Core.Framework.Extension.FileManagement
{
    [Export(InstanceKind.Singleton, typeof(IFileService))]
    public sealed class FileService : IFileService
    {
        public void EnsureDirectoryExists(string path)
        {
            // Also creates any missing parent directories, and does nothing when the directory
            // already exists.
            Directory.CreateDirectory(path);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public Task WriteAllBytesAsync(string path, byte[] data)
        {
            // Creates the file, or overwrites it if it already exists.
            return File.WriteAllBytesAsync(path, data);
        }
    }
}
