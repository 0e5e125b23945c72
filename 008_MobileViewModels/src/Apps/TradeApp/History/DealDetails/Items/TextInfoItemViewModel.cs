/*
 * Deal-details row with a fixed header and text style and a value computed by the supplied getter
 * through a calculated field. UpdateValue refreshes that field, which is how a caller gets the
 * getter run again.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public class TextInfoItemViewModel : ViewModel, ITextInfoItemViewModel
    {
        private readonly ICalculatedField<object> _value;

        public TextInfoItemViewModel(string header, Func<object> valueGetter, InfoItemTextStyleType infoItemTextStyleType = InfoItemTextStyleType.Plain)
        {
            Header = header;
            TextStyleType = infoItemTextStyleType;
            // Tied to the Value property by nameof, so a rename keeps the two in step.
            _value = this.CreateCalculatedField(nameof(Value), valueGetter);
        }

        public InfoItemTextStyleType TextStyleType { get; }
        public string Header { get; }

        public object Value => _value.Value;

        public void UpdateValue()
        {
            _value.Refresh();
        }
    }
}
