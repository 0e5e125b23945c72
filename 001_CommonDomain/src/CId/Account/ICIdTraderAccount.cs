namespace Common.Domain.CId.Account
{
    /// <summary>
    /// A trading account linked to the user's CId.
    /// </summary>
    public interface ICIdTraderAccount
    {
        long TraderLogin { get; }
    }
}
