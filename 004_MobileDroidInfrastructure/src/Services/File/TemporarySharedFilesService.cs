/*
 * Writes byte data to a file in the SharedFiles folder under the app cache, creating the folder
 * first if needed. It then returns the URI that the file provider wrapper gives for that file.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.FileManagement;
using Mobile.Droid.Infrastructure.Services.FileProvider;
using Mobile.Infrastructure.FileManagement;
using static System.IO.Path;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public class TemporarySharedFilesService : ITemporarySharedFilesService
    {
        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;
        private readonly IFileService _fileService;

        private readonly IFileProviderWrapper _fileProviderWrapper;

        public TemporarySharedFilesService(
            IFileService fileService,
            IFileProviderWrapper fileProviderWrapper,
            IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _fileService = fileService;
            _fileProviderWrapper = fileProviderWrapper;
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public async Task<string> CreateTemporaryFile(string fileName, byte[] data, bool overrideFile = false)
        {
            var sharedFilesDirectory = Combine(_appDataDirectoryProvider.CacheDirectory, "SharedFiles");
            _fileService.EnsureDirectoryExists(sharedFilesDirectory);

            var sharedFilePath = Combine(sharedFilesDirectory, fileName);

            // The file is written when it does not exist yet or when overrideFile is true.
            // Otherwise the existing content is kept and data is ignored, but its URI is still
            // returned. The single | means FileExists is called even when overrideFile is true.
            if (!_fileService.FileExists(sharedFilePath) | overrideFile)
            {
                await _fileService.WriteAllBytesAsync(sharedFilePath, data);
            }

            return _fileProviderWrapper.GetUriForFile(sharedFilePath);
        }
    }
}
