using Common.Domain.Server;

namespace Common.Domain.Deals
{
    /// <summary>
    /// Asks the server for the details of one position.
    /// </summary>
    public interface IPositionDetailsService<TPositionDetails>
    {
        IServerRequestWithResult<TPositionDetails> GetPositionDetails(long positionId);
    }
}
