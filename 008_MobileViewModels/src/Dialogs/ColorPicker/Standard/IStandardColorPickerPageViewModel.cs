using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    /// <summary>
    /// The dialog picking one of the standard colours.
    /// </summary>
    public interface IStandardColorPickerPageViewModel : IDialogViewModel, INavigatableViewModel
    {
        StandardColorPickerViewModel StandardColorPickerViewModel { get; }

        /// <summary>
        /// Shared name of the pages' switch: on this page it goes over to the custom picker.
        /// </summary>
        IMobileCommand SwitchToStandardColorPickerCommand { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand ApplyCommand { get; }
    }
}
