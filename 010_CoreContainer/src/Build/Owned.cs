namespace Core.Container.Build
{
    /// <summary>
    /// Says who disposes the instances a registration creates.
    /// </summary>
    public enum Owned
    {
        /// <summary>
        /// The container owns the instances: the lifetime scope that created an instance disposes it
        /// when the scope itself is disposed.
        /// </summary>
        ByContainer
    }
}
