/*
 * Presents a drawing's colour alpha as a whole-number slider value and writes changes back through
 * the drawing, which stays the only store of opacity.
 */
using System;
using Common.Domain.Drawings;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>
    /// The opacity of a drawing's colour, from 0 to <see cref="MaxValue"/>: its alpha scaled, e.g.
    /// 50 is alpha 128.
    /// </summary>
    public sealed class SliderOpacityDrawingParameterViewModel : DrawingSettingParameterViewModelBase
    {
        public SliderOpacityDrawingParameterViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IMainThreadDrawing drawing)
            : base(mainThreadChartColorsViewModel, drawing, nameof(Value))
        {
        }

        public int MaxValue => 100;

        public int Value
        {
            // Alpha 255 gives 255 * 100 / 255.0 = 100, and alpha 64 gives 25.1, which rounds to
            // 25.
            get => (int)Math.Round(Drawing.Color.A * MaxValue / 255.0);
            set
            {
                // Several alphas round to the same step (127 and 128 both give 50), so the colour
                // is rewritten only when the displayed step changes.
                if (value == Value)
                {
                    return;
                }

                var color = Drawing.Color;
                // Out-of-range input is clamped first, so 150 gives alpha 255 and -5 gives 0; the
                // red, green and blue channels are kept.
                var alpha = (byte)Math.Round(Math.Clamp(value, 0, MaxValue) * 255.0 / MaxValue);
                Drawing.SetColor(Color.FromArgb(alpha, color.R, color.G, color.B));
            }
        }
    }
}
