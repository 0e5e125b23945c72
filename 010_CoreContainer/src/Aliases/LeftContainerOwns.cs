using Core.Container.Build;

namespace Core.Container.Aliases
{
    /// <summary>
    /// Another name for <see cref="Owned.ByContainer"/>: ownership of the instances is left to the
    /// container.
    /// </summary>
    public static class LeftContainerOwns
    {
        #region Fields

        /// <summary>
        /// The container owns and disposes the instances.
        /// </summary>
        public const Owned Instance = Owned.ByContainer;

        #endregion
    }
}
