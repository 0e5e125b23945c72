namespace Common.Domain.Extensions.Copy
{
    public static class RoiExtensions
    {
        /// <summary>
        /// Turns a rate as the server sends it into percent: 0.125 becomes 12.5.
        /// </summary>
        public static double RoiValueInRateToPercent(this decimal rate)
        {
            return (double)(rate * 100m);
        }
    }
}
