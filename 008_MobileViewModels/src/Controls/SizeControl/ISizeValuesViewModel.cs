using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The typed size and the preset sizes offered for it; a size out of the rules is reported in
    /// <see cref="IViewModelWithValidation.Errors"/> under <c>nameof(Value)</c>.
    /// </summary>
    public interface ISizeValuesViewModel : IViewModel, IViewModelWithValidation
    {
        decimal? Value { get; set; }

        IThreadSafeValueSourceViewModel<IReadOnlyList<IPredefinedSizeValueViewModel>> PredefinedValues { get; }
    }
}
