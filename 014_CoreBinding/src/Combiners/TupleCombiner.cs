using System;

namespace Core.Binding.Combiners
{
    /// <summary>
    /// Pairs two source values, so that one target reacts to either of them.
    /// </summary>
    public sealed class TupleCombiner<T1, T2> : ValueCombiner<T1, T2, Tuple<T1, T2>>
    {
        public static readonly TupleCombiner<T1, T2> Instance = new TupleCombiner<T1, T2>();

        private TupleCombiner()
        {
        }

        protected override Tuple<T1, T2> Convert(T1 value1, T2 value2)
        {
            // A reference tuple, as the callers' colour helpers take it (TextViewExtensions).
            return Tuple.Create(value1, value2);
        }
    }
}
