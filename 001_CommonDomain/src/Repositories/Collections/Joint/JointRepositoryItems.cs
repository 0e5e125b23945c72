using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Joint
{
    /// <summary>
    /// Reads through to the joined collections, so it always shows their current items.
    /// </summary>
    public sealed class JointRepositoryItems<T> : IRepositoryItems<T>
    {
        private readonly IRepositoryItems<T>[] _collections;

        public JointRepositoryItems(IRepositoryItems<T>[] collections)
        {
            _collections = collections;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _collections.SelectMany(c => c).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
