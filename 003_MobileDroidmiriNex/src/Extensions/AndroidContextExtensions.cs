using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class AndroidContextExtensions
    {
        /// <summary>
        /// Obtains styled attributes for ids in any order: Android wants them sorted, so they are
        /// sorted for the call and the returned array is read by the caller's own indexes.
        /// </summary>
        public static DisposableTypedArray ObtainUnsortedStyledAttributes(this Context context, IAttributeSet attrs, params int[] attributeIds)
        {
            var sorted = attributeIds.OrderBy(id => id).ToArray();
            var indexes = attributeIds.Select(id => Array.IndexOf(sorted, id)).ToArray();
            return new DisposableTypedArray(context.ObtainStyledAttributes(attrs, sorted), indexes);
        }

        /// <summary>
        /// The colour errors are shown in.
        /// </summary>
        public static Android.Graphics.Color GetErrorColorDependingOnApi(this Context context)
        {
            return new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(context, Resource.Color.error_text));
        }

        /// <summary>
        /// A typed array read by the unsorted indexes, recycled on dispose.
        /// </summary>
        public sealed class DisposableTypedArray : IDisposable
        {
            private readonly TypedArray _array;
            private readonly int[] _indexes;

            internal DisposableTypedArray(TypedArray array, int[] indexes)
            {
                _array = array;
                _indexes = indexes;
            }

            /// <summary>
            /// The typed array itself, read by the sorted indexes.
            /// </summary>
            public TypedArray Array => _array;

            public bool GetBoolean(int index, bool defValue) => _array.GetBoolean(_indexes[index], defValue);

            public int GetInt(int index, int defValue) => _array.GetInt(_indexes[index], defValue);

            public int GetResourceId(int index, int defValue) => _array.GetResourceId(_indexes[index], defValue);

            public string GetString(int index) => _array.GetString(_indexes[index]);

            /// <summary>
            /// The dimension in pixels; null when the attribute is absent.
            /// </summary>
            public float? GetNullableFloatDimension(int index) =>
                _array.HasValue(_indexes[index]) ? _array.GetDimension(_indexes[index], 0) : null;

            public void Dispose()
            {
                _array.Recycle();
                _array.Dispose();
            }
        }
    }
}
