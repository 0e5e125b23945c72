using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Services.File
{
    /// <summary>
    /// Files the app writes so that other apps can open them.
    /// </summary>
    public interface ITemporarySharedFilesService
    {
        /// <summary>
        /// Writes the file, unless one of that name is there and <paramref name="overrideFile"/> is
        /// false, and gives the URI other apps open it by.
        /// </summary>
        Task<string> CreateTemporaryFile(string fileName, byte[] data, bool overrideFile = false);
    }
}
