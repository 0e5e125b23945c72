namespace Core.Binding.Combiners
{
    /// <summary>
    /// A binding's typed value combiner: subclasses make one target value of type
    /// <typeparamref name="TTo"/> from two source values.
    /// </summary>
    public abstract class ValueCombiner<TFrom1, TFrom2, TTo>
    {
        public object Combine(object value1, object value2)
        {
            return Convert(value1 is TFrom1 from1 ? from1 : default, value2 is TFrom2 from2 ? from2 : default);
        }

        protected abstract TTo Convert(TFrom1 value1, TFrom2 value2);
    }
}
