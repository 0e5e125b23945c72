/*
 * Declares a sealed implementation of IShortVersionStrategy with no members of its own.
 */
namespace Common.Domain.Application.Configuration
{
    public sealed class ShortVersionStrategy : IShortVersionStrategy
    {
    }
}
