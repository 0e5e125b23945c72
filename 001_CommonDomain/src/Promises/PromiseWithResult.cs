namespace Common.Domain.Promises
{
    /// <summary>
    /// Creates promises.
    /// </summary>
    public static class Promise
    {
        /// <summary>
        /// A promise that is already completed with the given result.
        /// </summary>
        public static Promise<TResult> WithResult<TResult>(TResult result) where TResult : PromiseResult
        {
            return new Promise<TResult>(result);
        }
    }
}
