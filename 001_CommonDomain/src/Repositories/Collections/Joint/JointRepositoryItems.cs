using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Joint
{
    /// <summary>
    /// Reads through to the joined collections, so it always shows their current items; a
    /// handler of its events is a handler of each collection's events.
    /// </summary>
    public sealed class JointRepositoryItems<T> : IRepositoryItems<T>
    {
        private readonly IRepositoryItems<T>[] _collections;

        public JointRepositoryItems(IRepositoryItems<T>[] collections)
        {
            _collections = collections;
        }

        public event Action<IEnumerable<T>> ItemsAdded
        {
            add => Array.ForEach(_collections, c => c.ItemsAdded += value);
            remove => Array.ForEach(_collections, c => c.ItemsAdded -= value);
        }

        public event Action<IEnumerable<T>> ItemsRemoved
        {
            add => Array.ForEach(_collections, c => c.ItemsRemoved += value);
            remove => Array.ForEach(_collections, c => c.ItemsRemoved -= value);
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
