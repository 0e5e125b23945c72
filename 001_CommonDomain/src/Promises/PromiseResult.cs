namespace Common.Domain.Promises
{
    /// <summary>
    /// The outcome of a promise: whether it succeeded. Results that carry data derive from it.
    /// </summary>
    public class PromiseResult
    {
        public PromiseResult(bool succeed)
        {
            Succeed = succeed;
        }

        public bool Succeed { get; }
    }
}
