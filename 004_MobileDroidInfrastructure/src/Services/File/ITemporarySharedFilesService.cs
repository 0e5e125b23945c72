using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Services.File
{
    /// <summary>
    /// Writes files that other apps may open.
    /// </summary>
    public interface ITemporarySharedFilesService
    {
        /// <summary>
        /// Writes the file unless it exists (or <paramref name="overrideFile"/> is set) and gives
        /// the address under which other apps open it.
        /// </summary>
        Task<string> CreateTemporaryFile(string fileName, byte[] data, bool overrideFile = false);
    }
}
