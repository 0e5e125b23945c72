/*
 * One colour swatch whose select command reports the swatch to its owning picker through the
 * callback; the picker is what sets IsSelected.
 */
using System;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    /// <summary>
    /// Selecting the colour tells the picker, which unselects the others.
    /// </summary>
    public sealed class ColorViewModel : ViewModel, IColorViewModel
    {
        private bool _isSelected;

        public ColorViewModel(Color color, Action<ColorViewModel> selected)
        {
            Color = color;
            // The callback receives this instance and IsSelected is not changed here, so selection
            // follows only what the owner sets.
            SelectCommand = new MobileRelayCommand(() => selected(this), null, true);
        }

        public Color Color { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand SelectCommand { get; }
    }
}
