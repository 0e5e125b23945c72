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
        /// Ahead of the work of lower priority.
        /// </summary>
        High
    }
}
