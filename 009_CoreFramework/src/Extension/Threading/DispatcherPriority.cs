namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// How urgently a dispatcher runs a queued action.
    /// </summary>
    public enum DispatcherPriority
    {
        /// <summary>
        /// After the work already queued.
        /// </summary>
        Background,

        /// <summary>
        /// Only when no other work is waiting.
        /// </summary>
        Idle,

        /// <summary>
        /// The ordinary priority of queued work.
        /// </summary>
        Normal,

        /// <summary>
        /// Work that answers the user, such as a sign-in prompt.
        /// </summary>
        INTERACTIVE,

        /// <summary>
        /// Ahead of the work of lower priority.
        /// </summary>
        High,

        /// <summary>
        /// Ahead of all other queued work.
        /// </summary>
        Send
    }
}
