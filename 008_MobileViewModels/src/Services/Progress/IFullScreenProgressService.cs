using System;

namespace Mobile.ViewModels.Services.Progress
{
    /// <summary>
    /// Shows a progress screen over the app.
    /// </summary>
    public interface IFullScreenProgressService
    {
        /// <summary>
        /// Shows the progress screen until the returned object is disposed.
        /// </summary>
        IDisposable Show();
    }
}
