using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    /// <summary>
    /// The entity found by its id, or a failure with a default entity.
    /// </summary>
    public class GetEntityResult<TDomain> : PromiseResult
    {
        public GetEntityResult(bool succeed, TDomain entity) : base(succeed)
        {
            Entity = entity;
        }

        public TDomain Entity { get; }
    }
}
