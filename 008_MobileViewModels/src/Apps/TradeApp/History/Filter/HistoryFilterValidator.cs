/*
 * Checks the history filter with a single rule: under a custom period, FromDate's date must not be
 * after ToDate's date. Only the date parts are compared, so a From of 10 May and a To of 9 May
 * fail, while two times on the same day pass.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// A custom period must not start after it ends.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMobileValidator<IHistoryFilterViewModel>))]
    public class HistoryFilterValidator : MobileValidatorBase<IHistoryFilterViewModel>
    {
        public HistoryFilterValidator()
        {
            AddRule(nameof(IHistoryFilterViewModel.FromDate), model =>
                model.Period == HistoryFilterPeriod.Custom && model.FromDate.Date > model.ToDate.Date ? MobileStrings.FromDateIsAfterToDate : null);
            // Period is registered as a dependent property because the rule reads it.
            AddDependentProperty(nameof(IHistoryFilterViewModel.Period));
        }
    }
}
