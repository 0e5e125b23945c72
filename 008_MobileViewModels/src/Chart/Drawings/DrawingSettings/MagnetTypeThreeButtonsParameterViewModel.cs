/*
 * Offers three commands, which set the magnet type to Weak, Strong or None. Each goes through
 * CurrentMagnetType, which reads the drawing's memento and calls SetMagnetType only on a change,
 * so pressing the button for the active type writes nothing. Dispose releases all three commands
 * before the base class.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// The magnet type of a drawing picked with one button per type.
    /// </summary>
    public sealed class MagnetTypeThreeButtonsParameterViewModel : DrawingSettingParameterViewModelBase
    {
        public MagnetTypeThreeButtonsParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadDrawing drawing)
            : base(mainThreadChartColorsViewModel, drawing, nameof(CurrentMagnetType))
        {
            SelectWeakMagnetCommand = new MobileRelayCommand(() => CurrentMagnetType = MagnetType.Weak, null, true);
            SelectStrongMagnetCommand = new MobileRelayCommand(() => CurrentMagnetType = MagnetType.Strong, null, true);
            // None is the choice for a drawing without a magnet.
            SelectDisabledMagnetCommand = new MobileRelayCommand(() => CurrentMagnetType = MagnetType.None, null, true);
        }

        public MagnetType CurrentMagnetType
        {
            get => Drawing.Memento.MagnetType;
            set
            {
                if (value != CurrentMagnetType)
                {
                    Drawing.SetMagnetType(value);
                }
            }
        }

        public IMobileCommand SelectWeakMagnetCommand { get; }

        public IMobileCommand SelectStrongMagnetCommand { get; }

        public IMobileCommand SelectDisabledMagnetCommand { get; }

        public override void Dispose()
        {
            SelectWeakMagnetCommand.Dispose();
            SelectStrongMagnetCommand.Dispose();
            SelectDisabledMagnetCommand.Dispose();
            base.Dispose();
        }
    }
}
