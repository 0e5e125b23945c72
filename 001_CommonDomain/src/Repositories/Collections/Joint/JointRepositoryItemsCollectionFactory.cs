/*
 * Container singleton that joins the given repository item collections into a new
 * JointRepositoryItems view on every call.
 */
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Joint
{
    [Export(InstanceKind.Singleton, typeof(IJointRepositoryItemsCollectionFactory))]
    public sealed class JointRepositoryItemsCollectionFactory : IJointRepositoryItemsCollectionFactory
    {
        public IRepositoryItems<T> Create<T>(params IRepositoryItems<T>[] collections)
        {
            return new JointRepositoryItems<T>(collections);
        }
    }
}
