using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return !items.Any();
        }

        /// <summary>
        /// The number of items of an untyped sequence.
        /// </summary>
        public static int GetCount(this IEnumerable items)
        {
            return items is ICollection collection ? collection.Count : items.Cast<object>().Count();
        }

        /// <summary>
        /// The position of the first item equal to the value in an untyped sequence; -1 when there
        /// is none or the sequence is null.
        /// </summary>
        public static int IndexOf(this IEnumerable items, object value)
        {
            var index = 0;
            foreach (var item in items ?? Array.Empty<object>())
            {
                if (Equals(item, value))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Disposes every item, in order.
        /// </summary>
        public static void DisposeAll<T>(this IEnumerable<T> items) where T : IDisposable
        {
            foreach (var item in items)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// The items' texts in brackets, or "null" for a null sequence (for logs).
        /// </summary>
        public static string FormatForLog<T>(this IEnumerable<T> items)
        {
            return items == null ? "null" : "[" + string.Join(", ", items.Select(item => item.ToStringOrNullValue())) + "]";
        }

        /// <summary>
        /// Runs the action on every item, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
