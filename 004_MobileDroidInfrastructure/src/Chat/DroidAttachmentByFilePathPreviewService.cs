/*
 * Opens a file, given by its path, in another app through the Xamarin.Essentials Launcher after
 * asking for storage read permission. The permission service is resolved lazily on the first
 * preview. A denied permission is only logged, so callers get a completed task either way.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Common.Domain.Chat.Attachments;
using Common.Domain.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Xamarin.Essentials;

namespace Mobile.Droid.Infrastructure.Chat
{
    public sealed class DroidAttachmentByFilePathPreviewService : IAttachmentPreviewService
    {
        #region Constants

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidAttachmentByFilePathPreviewService));

        #endregion

        #region Fields

        private readonly Lazy<IAppPermissionsService> _appPermissionsService;

        #endregion

        #region DefaultConstructor

        public DroidAttachmentByFilePathPreviewService(Lazy<IAppPermissionsService> appPermissionsService)
        {
            _appPermissionsService = appPermissionsService;
        }

        #endregion

        #region Interface Implementations

        #region IAttachmentPreviewService

        public async Task PreviewAsync(string fileWithPath)
        {
            var hasAccess = await _appPermissionsService.Value.RequestStorageReadAsync();

            if (hasAccess)
            {
                await RequestFile(fileWithPath);
            }
            else
            {
                // Denial ends the preview with no feedback to the user; only this log entry
                // records it.
                _logger.Info($@"Access to file {fileWithPath} is denied.");
            }
        }
        #endregion

        #endregion

        #region Private Methods

        private static async Task RequestFile(string fileWithPath)
        {
            // Wrapping the path in ReadOnlyFile lets Launcher.OpenAsync hand the file to another
            // app; this method reads no content itself.
            var readOnlyFile = new ReadOnlyFile(fileWithPath);

            await Launcher.OpenAsync(new OpenFileRequest
            {
                File = readOnlyFile
            });
        }
        #endregion
    }
}
