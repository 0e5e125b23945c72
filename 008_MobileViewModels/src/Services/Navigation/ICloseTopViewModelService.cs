using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface ICloseTopViewModelService
    {
        /// <summary>
        /// Closes the screen on top when it is of the given view model type.
        /// </summary>
        void CloseTopViewModel(Type topViewModelType);
    }
}
