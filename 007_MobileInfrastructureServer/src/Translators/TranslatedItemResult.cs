using Common.Domain.Promises;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// One translated item, or a failure with a default item.
    /// </summary>
    public class TranslatedItemResult<TDomain> : PromiseResult
    {
        public TranslatedItemResult(bool succeed, TDomain item) : base(succeed)
        {
            Item = item;
        }

        public TDomain Item { get; }
    }
}
