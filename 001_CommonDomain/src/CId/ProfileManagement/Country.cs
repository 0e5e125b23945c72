/*
 * Immutable holder of a country's two-letter code, set at construction.
 */
namespace Common.Domain.CId.ProfileManagement
{
    public sealed class Country : ICountry
    {
        public Country(string alpha2)
        {
            Alpha2 = alpha2;
        }

        public string Alpha2 { get; }
    }
}
