using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    /// <summary>
    /// Gives a domain entity, such as an order, by its id.
    /// </summary>
    public interface IDomainEntityByIdService<TDomain>
    {
        IPromise<GetEntityResult<TDomain>> GetEntity(long entityId);
    }
}
