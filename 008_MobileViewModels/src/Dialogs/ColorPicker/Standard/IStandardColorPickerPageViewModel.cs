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

        IMobileCommand SwitchToCustomColorPickerCommand { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand ApplyCommand { get; }
    }
}
