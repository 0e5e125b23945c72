/*
 * Maps a target term to its localized label for display.
 */
using System;
using Common.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class TargetTermExtensions
    {
        public static string ToDisplayString(this TargetTerm term)
        {
            switch (term)
            {
                case TargetTerm.ShortTerm:
                    return MobileStrings.TargetTerm_ShortTerm;
                case TargetTerm.MediumTerm:
                    return MobileStrings.TargetTerm_MediumTerm;
                case TargetTerm.LongTerm:
                    return MobileStrings.TargetTerm_LongTerm;
                default:
                    // Any other value, such as one cast from an undeclared number, throws here.
                    throw new ArgumentOutOfRangeException(nameof(term), term, null);
            }
        }
    }
}
