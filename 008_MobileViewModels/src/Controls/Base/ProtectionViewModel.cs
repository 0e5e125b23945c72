using System;
using System.Collections.Generic;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Base
{
    /// <summary>
    /// A protection of an order: while it is on, its price must lie on its side of the price it
    /// guards (the order's entry price), above it or below it.
    /// </summary>
    public class ProtectionViewModel : ViewModel, IProtectionViewModel
    {
        #region Fields

        private readonly Func<decimal> _guardedPrice;
        private readonly bool _mustBeAbove;
        private bool _isEnabled;
        private decimal _price;

        #endregion

        /// <param name="guardedPrice">The price the protection must stay above or below.</param>
        public ProtectionViewModel(Func<decimal> guardedPrice, bool mustBeAbove)
        {
            _guardedPrice = guardedPrice;
            _mustBeAbove = mustBeAbove;
        }

        #region Properties

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    Validate();
                }
            }
        }

        public decimal Price
        {
            get => _price;
            set
            {
                if (SetProperty(ref _price, value))
                {
                    Validate();
                }
            }
        }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Price), null } };

        #endregion

        /// <summary>
        /// Checks the price again, e.g. after the guarded price moved.
        /// </summary>
        public void Validate()
        {
            var guarded = _guardedPrice();
            var wrongSide = _mustBeAbove ? _price <= guarded : _price >= guarded;
            Errors[nameof(Price)] = _isEnabled && wrongSide
                ? string.Format(_mustBeAbove ? MobileStrings.PriceMustBeAbove_0_ : MobileStrings.PriceMustBeBelow_0_, guarded)
                : null;
            RaisePropertyChanged(nameof(Errors));
        }
    }
}
