namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// A subscription that lasts until it is ended.
    /// </summary>
    public interface ISubscription
    {
        void Unsubscribe();
    }
}
