/*
 * A drawing parameters sheet entry that exposes a color and can be disposed.
 */
using System;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetColorParameterViewModel : IDrawingParametersSheetParameterViewModel, IDisposable
    {
        Color Color { get; }
    }
}
