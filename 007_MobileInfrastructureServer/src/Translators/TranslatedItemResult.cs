using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// The domain item a proto object was translated into.
    /// </summary>
    public class TranslatedItemResult<T> : PromiseResult
    {
        public TranslatedItemResult(bool succeed, T item) : base(succeed)
        {
            Item = item;
        }

        /// <summary>
        /// The type's default when the translation failed.
        /// </summary>
        public T Item { get; }
    }
}
