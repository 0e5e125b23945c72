namespace Common.Domain.CId.ProfileManagement
{
    public interface ICountry
    {
        /// <summary>
        /// The two-letter country code, e.g. "CY".
        /// </summary>
        string Alpha2 { get; }
    }
}
