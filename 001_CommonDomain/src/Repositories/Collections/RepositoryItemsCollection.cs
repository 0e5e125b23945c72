using System.Collections;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// The items a repository holds, in the order they were added.
    /// </summary>
    public class RepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        private readonly List<T> _items = new List<T>();

        public void Add(T item)
        {
            _items.Add(item);
        }

        public void Remove(T item)
        {
            _items.Remove(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
