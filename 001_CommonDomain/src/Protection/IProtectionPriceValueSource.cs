using Common.Domain.ValueSources;

namespace Common.Domain.Protection
{
    /// <summary>
    /// The price a protection is set at; null while none is set.
    /// </summary>
    public interface IProtectionPriceValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
