/*
 * Maps a currency code string to its currency icon drawable id, returning EmptyIcon for anything
 * not in the table. TypedConvert and outside callers share the static Convert, so both get
 * identical results.
 */
using Core.Binding.Converters;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class CurrencyNameToImageIdConverter : ValueConverter<string, int>
    {
        public static readonly CurrencyNameToImageIdConverter Instance = new CurrencyNameToImageIdConverter();
        /// <summary>
        /// Returned for unknown codes. 0 is Android's null resource id, and making the constant
        /// public lets callers test whether an icon was found.
        /// </summary>
        public const int EmptyIcon = 0;

        private CurrencyNameToImageIdConverter() {}

        protected override int TypedConvert(string currencyName, object parameter)
        {
            return Convert(currencyName);
        }

        /// <summary>
        /// Twenty-two codes are listed, and the match is an exact, case-sensitive string
        /// comparison: "USD" gives ic_currency_usd, while "usd", " USD" or a longer string falls to
        /// the default.
        /// </summary>
        public static int Convert(string currencyName)
        {
            switch (currencyName)
            {
                case "AUD":
                    return Resource.Drawable.ic_currency_aud;
                case "CAD":
                    return Resource.Drawable.ic_currency_cad;
                case "CHF":
                    return Resource.Drawable.ic_currency_chf;
                // CNH is served by the cny drawable.
                case "CNH":
                    return Resource.Drawable.ic_currency_cny;
                case "CZK":
                    return Resource.Drawable.ic_currency_czk;
                case "DKK":
                    return Resource.Drawable.ic_currency_dkk;
                case "EUR":
                    return Resource.Drawable.ic_currency_eur;
                case "GBP":
                    return Resource.Drawable.ic_currency_gbp;
                case "HKD":
                    return Resource.Drawable.ic_currency_hkd;
                case "HUF":
                    return Resource.Drawable.ic_currency_huf;
                case "JPY":
                    return Resource.Drawable.ic_currency_jpy;
                case "MXN":
                    return Resource.Drawable.ic_currency_mxn;
                case "NOK":
                    return Resource.Drawable.ic_currency_nok;
                case "NZD":
                    return Resource.Drawable.ic_currency_nzd;
                case "PLN":
                    return Resource.Drawable.ic_currency_pln;
                case "RUB":
                    return Resource.Drawable.ic_currency_rub;
                case "SEK":
                    return Resource.Drawable.ic_currency_sek;
                case "SGD":
                    return Resource.Drawable.ic_currency_sgd;
                case "THB":
                    return Resource.Drawable.ic_currency_thb;
                case "TRY":
                    return Resource.Drawable.ic_currency_try;
                case "USD":
                    return Resource.Drawable.ic_currency_usd;
                case "ZAR":
                    return Resource.Drawable.ic_currency_zar;
                // Null also reaches this branch, because a string switch with no null case sends
                // null to default, so null yields EmptyIcon rather than throwing.
                default:
                    return EmptyIcon;
            }
        }
    }
}
