namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IMoneyFormatter
    {
        /// <summary>
        /// Formats an amount of money with <paramref name="digits"/> decimal places, grouped for
        /// reading: 1234.5 with 2 digits reads "1,234.50" in English.
        /// </summary>
        string FormatWithPrecision(decimal amount, int digits);
    }
}
