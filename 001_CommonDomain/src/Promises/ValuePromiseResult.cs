namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise result that carries a value; the value is the type's default on failure.
    /// </summary>
    public class ValuePromiseResult<T> : PromiseResult
    {
        public ValuePromiseResult(bool succeed, T value) : base(succeed)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
