using System.Threading.Tasks;

namespace Core.Framework.Extension.Callbacks
{
    /// <summary>
    /// A callback that runs at most once, unless its token was cancelled first.
    /// </summary>
    public interface ICancelableActionWithTask
    {
        /// <summary>
        /// Completes when the action has run; cancelled when the token was cancelled before it ran;
        /// faulted with the exception the action threw.
        /// </summary>
        Task Task { get; }

        void Invoke();
    }
}
