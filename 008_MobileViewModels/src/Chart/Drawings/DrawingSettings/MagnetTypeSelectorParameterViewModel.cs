/*
 * Lets the user pick a drawing's magnet type from every MagnetType value. The current value is
 * read from the drawing's memento and written back with SetMagnetType only when it differs.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// How a drawing's points snap to prices, picked from all the magnet types.
    /// </summary>
    public sealed class MagnetTypeSelectorParameterViewModel : DrawingSettingParameterViewModelBase
    {
        public MagnetTypeSelectorParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadDrawing drawing)
            : base(mainThreadChartColorsViewModel, drawing, nameof(CurrentMagnetType))
        {
        }

        /// <summary>
        /// A new array is built on each read, listed in the enum's value order.
        /// </summary>
        public IEnumerable<MagnetType> MagnetTypes => Enum.GetValues<MagnetType>();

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
    }
}
