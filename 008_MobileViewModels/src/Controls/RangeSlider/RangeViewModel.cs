/*
 * Keeps a from/to pair within fixed min and max bounds for a range slider, storing both ends in
 * thread-safe mutable fields tied to this view model. Setting From clamps it to the bounds and
 * pushes To up when To would fall below it. Setting To clamps it and never lets it drop below
 * From. Reset restores the full range. The constructor stores its values as given; clamping and
 * ordering apply only through the setters.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    public class RangeViewModel : ViewModel, IRangeViewModel
    {
        #region Construction

        public RangeViewModel(decimal fromValue, decimal toValue, decimal minValue, decimal maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            _fromField = MobileThreadSafeFields.CreateMutable(this, fromValue);
            _toField = MobileThreadSafeFields.CreateMutable(this, toValue);
        }

        #endregion

        #region IRangeViewModel

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public void Reset()
        {
            From = MinValue;
            To = MaxValue;
        }

        #endregion

        #region Properties

        public decimal From
        {
            get 
            {
                return _fromField.Get();
            }
            set
            {
                // Example with bounds 0..100 and To at 40: setting From to 150 stores 100, and
                // since 100 > 40, To is raised to 100 as well.
                var newValue = LimitToMinMax(value);
                _fromField.Set(newValue);
                if (newValue > To)
                {
                    To = newValue;
                }
            }
        }

        public decimal To
        {
            get
            {
                return _toField.Get();
            }
            set
            {
                var newValue = LimitToMinMax(value);
                // Example with From at 30: setting To to 10 stores 30.
                if (newValue < From)
                {
                    newValue = From;
                }

                _toField.Set(newValue);
                // An extra change notification is raised when the stored value differs from the
                // requested one, such as 10 becoming 30 above, so bindings read the stored To
                // again.
                if (newValue != value)
                {
                    RaisePropertyChanged(nameof(To));
                }
            }
        }

        #endregion

        #region Methods

        private decimal LimitToMinMax(decimal value)
        {
            if (value < MinValue)
            {
                return MinValue;
            }

            if (value > MaxValue)
            {
                return MaxValue;
            }

            return value;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _fromField.Dispose();
            _toField.Dispose();
        }

        #endregion

        #region Fields

        private readonly IMobileThreadSafeField<decimal> _fromField;
        private readonly IMobileThreadSafeField<decimal> _toField;

        #endregion
    }
}
