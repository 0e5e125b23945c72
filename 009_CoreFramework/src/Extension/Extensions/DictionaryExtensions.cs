using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the item under the key; when there is none, creates it from the key and stores it.
        /// </summary>
        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, Func<TKey, TValue> create)
        {
            if (!items.TryGetValue(key, out var item))
            {
                item = create(key);
                items.Add(key, item);
            }

            return item;
        }

        /// <summary>
        /// Returns the item under the key, or the default value when there is none.
        /// </summary>
        public static TValue GetItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue defaultValue = default(TValue))
        {
            return items.TryGetValue(key, out var item) ? item : defaultValue;
        }
    }
}
