namespace Common.Domain.Repositories.Collections.Joint
{
    public interface IJointRepositoryItemsCollectionFactory
    {
        /// <summary>
        /// One view over several collections: the items of each, in the order the collections are given.
        /// </summary>
        IRepositoryItems<T> Create<T>(params IRepositoryItems<T>[] collections);
    }
}
