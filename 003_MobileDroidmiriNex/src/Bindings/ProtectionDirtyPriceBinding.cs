/*
 * Copies one property, DirtyPrice, from the bound protection view model into the details view.
 * Each new value moves the PropertyChanged subscription to the new model and copies the price at
 * once. After that, every reported DirtyPrice change copies the price again, and Dispose removes
 * the subscription.
 */
using System.ComponentModel;
using Core.Binding.Bindings.Target;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the dirty price of the bound protection in the details view, and follows its changes.
    /// </summary>
    public class ProtectionDirtyPriceBinding : MvxTargetBinding<FakeProtectionDetailsView, IChartProtectionViewModel>
    {
        private IChartProtectionViewModel _protection;

        public ProtectionDirtyPriceBinding(FakeProtectionDetailsView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(FakeProtectionDetailsView target, IChartProtectionViewModel value)
        {
            if (_protection != null)
            {
                _protection.PropertyChanged -= OnProtectionPropertyChanged;
            }

            // Only the newest protection stays subscribed, so a replaced model can no longer write
            // into the view.
            _protection = value;

            if (_protection != null)
            {
                _protection.PropertyChanged += OnProtectionPropertyChanged;
            }

            // A null protection clears the view's price by writing null.
            target.DirtyPrice = _protection?.DirtyPrice;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_protection != null)
            {
                _protection.PropertyChanged -= OnProtectionPropertyChanged;
                _protection = null;
            }

            base.Dispose(isDisposing);
        }

        private void OnProtectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties are ignored, so the view only updates when DirtyPrice
            // itself is reported as changed.
            if (Target != null && e.PropertyName == nameof(IChartProtectionViewModel.DirtyPrice))
            {
                Target.DirtyPrice = _protection?.DirtyPrice;
            }
        }
    }
}
