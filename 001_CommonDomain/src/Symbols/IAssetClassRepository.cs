using Common.Domain.Application.Ready;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// The asset classes of the current account; it is ready once they are known.
    /// </summary>
    public interface IAssetClassRepository : IReadyStatusProvider
    {
    }
}
