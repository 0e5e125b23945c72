/*
 * Generic subscription factory class for T, declaring no members of its own.
 */
namespace Common.Domain.Quotes
{
    public sealed class SubscriptionFactory<T> : ISubscriptionFactory<T>
    {
    }
}
