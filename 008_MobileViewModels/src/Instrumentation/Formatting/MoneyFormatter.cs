using System;
using System.Globalization;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    /// <summary>
    /// Formats money in the current culture. More digits than the amount holds are padded with
    /// zeros; fewer round it half away from zero.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMoneyFormatter))]
    public sealed class MoneyFormatter : IMoneyFormatter
    {
        public string FormatWithPrecision(decimal amount, int digits)
        {
            var precision = Math.Max(0, digits);
            var rounded = Math.Round(amount, precision, MidpointRounding.AwayFromZero);
            return rounded.ToString("N" + precision.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
        }
    }
}
