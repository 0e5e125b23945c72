using System.Threading.Tasks;

namespace Core.Framework.Extension.Application.InitializeStatus
{
    /// <summary>
    /// A part of the app that becomes initialized once, some time after it is created.
    /// </summary>
    public interface IInitializedStatusProvider
    {
        /// <summary>
        /// Completes when the part is initialized.
        /// </summary>
        Task Initialized { get; }
    }
}
