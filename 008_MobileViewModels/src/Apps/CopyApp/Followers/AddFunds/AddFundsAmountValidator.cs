/*
 * Validates the Amount entered in the copy app's add-funds form with four rules. The amount must
 * be at least one unit of the currency's smallest digit and below a fixed cap. Available funds
 * must reach that minimum, and the amount must not exceed them. Each rule returns null to pass or
 * a localized message, and every rule except the cap treats an amount of zero as no error.
 * AvailableFunds is added as a dependent property because two rules read it.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    [Export("Copy", typeof(IAddFundsAmountValidator))]
    public class AddFundsAmountValidator : MobileValidatorBase<IAddFundsViewModel>, IAddFundsAmountValidator
    {
        private readonly IMoneyFormatter _moneyFormatter;

        public AddFundsAmountValidator(IMoneyFormatter moneyFormatter)
        {
            _moneyFormatter = moneyFormatter;

            AddRule("Amount", CheckThatAmountGreaterThanMinRequired);
            AddRule("Amount", CheckThatAmountIsLessThenMaximumValue);
            AddRule("Amount", CheckThatAvailableFundsGreaterThanMinimumRequired);
            AddRule("Amount", CheckThatAmountGreaterThanAvailableFunds);
            AddDependentProperty(nameof(IAddFundsViewModel.AvailableFunds));
        }

        private string CheckThatAmountGreaterThanMinRequired(IAddFundsViewModel model)
        {
            // Zero counts as nothing entered yet, so no error is shown.
            if (model.Amount == decimal.Zero)
            {
                return null;
            }

            var amount = GetMinRequiredAmount(model);
            if (model.Amount >= amount)
            {
                return null;
            }

            // The minimum is formatted with the currency's digit count, or 0 digits when that view
            // model is null.
            var precisionFormattedAmount = _moneyFormatter.FormatWithPrecision(amount, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeEqualOrGreaterThan_0_, precisionFormattedAmount);
        }

        private string CheckThatAmountGreaterThanAvailableFunds(IAddFundsViewModel model)
        {
            if (model.Amount == decimal.Zero)
            {
                return null;
            }

            // Null or negative available funds skip this check. Example: funds 50 and amount 60
            // fail, and the message shows 50 formatted with the currency precision.
            if (model.AvailableFunds == null
                || model.AvailableFunds < decimal.Zero
                || model.Amount <= model.AvailableFunds)
            {
                return null;
            }

            var precisionFormattedAmount = _moneyFormatter.FormatWithPrecision(model.AvailableFunds.Value, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, precisionFormattedAmount);
        }

        private string CheckThatAvailableFundsGreaterThanMinimumRequired(IAddFundsViewModel model)
        {
            if (model.Amount == decimal.Zero)
            {
                return null;
            }

            // Without a known balance this rule cannot judge, so it passes.
            if (model.AvailableFunds == null)
            {
                return null;
            }

            var amount = GetMinRequiredAmount(model);
            if (model.AvailableFunds >= amount)
            {
                return null;
            }

            var precisionFormattedAmount = _moneyFormatter.FormatWithPrecision(amount, model.CurrencyDigitsViewModel?.Value ?? 0);
            return string.Format(MobileStrings.NotEnoughFundsTheAmountMustBeEqualOrGreaterThan_0_, precisionFormattedAmount);
        }

        private static string CheckThatAmountIsLessThenMaximumValue(IAddFundsViewModel model)
        {
            // This cap applies to any amount, including zero, which passes because it is below the
            // cap.
            if (model.Amount >= 21474836m)
            {
                return MobileStrings.Copy_TheAmountExceedsTheMaxAllowedValue;
            }

            return null;
        }

        private static decimal GetMinRequiredAmount(IAddFundsViewModel model)
        {
            // Example: 2 currency digits give 10^-2 = 0.01; missing digits give 10^0 = 1.
            return (decimal)Math.Pow(10, 0 - (model.CurrencyDigitsViewModel?.Value ?? 0));
        }
    }
}
