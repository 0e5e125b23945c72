/*
 * Holds repository items in a list and reports additions and removals through events that carry
 * arrays of the affected items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// The items a repository holds, in the order they were added. Each change is told after it
    /// is made.
    /// </summary>
    public class RepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        private readonly List<T> _items = new List<T>();

        public void Add(T item)
        {
            // Duplicates are allowed: adding the same item twice stores it twice and raises
            // ItemsAdded each time.
            _items.Add(item);
            ItemsAdded?.Invoke(new[] { item });
        }

        public void Remove(T item)
        {
            // List.Remove drops only the first equal item and returns false when there is none, so
            // a missing item raises no event.
            if (_items.Remove(item))
            {
                ItemsRemoved?.Invoke(new[] { item });
            }
        }

        public void Clear()
        {
            // A snapshot is taken before clearing so that handlers receive the removed items; an
            // already empty collection raises nothing.
            var removed = _items.ToArray();
            _items.Clear();
            if (removed.Length > 0)
            {
                ItemsRemoved?.Invoke(removed);
            }
        }

        public event Action<IEnumerable<T>> ItemsAdded;

        public event Action<IEnumerable<T>> ItemsRemoved;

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
