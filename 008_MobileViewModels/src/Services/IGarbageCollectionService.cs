namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Frees the memory of objects nothing holds any more.
    /// </summary>
    public interface IGarbageCollectionService
    {
        void CollectGarbage();

        /// <summary>
        /// Blocks until the finalizers of the objects found by the last collection have run.
        /// </summary>
        void WaitForPendingFinalizers();
    }
}
