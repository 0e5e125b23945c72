using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
    /// <summary>
    /// The custom colour dialog: a colour area and hue scale, the recently used colours, and the
    /// buttons that switch to the standard picker, cancel or apply.
    /// </summary>
    public interface ICustomColorPickerPageViewModel : IDialogViewModel, INavigatableViewModel
    {
        CustomColorPickerViewModel CustomColorPickerViewModel { get; }

        IMobileCommand SwitchToStandardColorPickerCommand { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand ApplyCommand { get; }
    }
}
