using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    /// <summary>
    /// One colour of a picker, which can be selected.
    /// </summary>
    public interface IColorViewModel : IViewModel
    {
        Color Color { get; }

        bool IsSelected { get; }

        IMobileCommand SelectCommand { get; }
    }
}
