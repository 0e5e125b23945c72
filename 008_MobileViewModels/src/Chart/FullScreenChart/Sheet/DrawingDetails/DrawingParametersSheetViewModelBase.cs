/*
 * Base for drawing parameter sheets. It keeps the parameters passed in, listens to each one's
 * Tapped event, and keeps at most one of them selected. SelectedParameter and every parameter's
 * IsSelected flag are updated together in OnParameterTapped, so the view can bind to either.
 * Dispose detaches the handlers and disposes every parameter, which makes the sheet the owner of
 * the parameters it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// Tapping a parameter that holds settings selects it, so that the sheet lists them; tapping
    /// it again closes the list. A parameter without settings acts on its own tap.
    /// </summary>
    public abstract class DrawingParametersSheetViewModelBase : ViewModel, IDrawingParametersSheetViewModel, IDisposable
    {
        private readonly DrawingParametersSheetParameterViewModel[] _parameters;
        private IDrawingParametersSheetParameterViewModel _selectedParameter;

        protected DrawingParametersSheetViewModelBase(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, IEnumerable<DrawingParametersSheetParameterViewModel> parameters)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Copied to an array so the sequence is enumerated only once. The same instances are
            // subscribed here and later unsubscribed and disposed in Dispose.
            _parameters = parameters.ToArray();
            foreach (var parameter in _parameters)
            {
                parameter.Tapped += OnParameterTapped;
            }
        }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IEnumerable<IDrawingParametersSheetParameterViewModel> Parameters => _parameters;

        public IDrawingParametersSheetParameterViewModel SelectedParameter
        {
            get => _selectedParameter;
            private set => SetProperty(ref _selectedParameter, value);
        }

        private void OnParameterTapped(IDrawingParametersSheetParameterViewModel parameter)
        {
            // A tap on a parameter with no contained parameters leaves the current selection and
            // every flag as they are.
            if (!parameter.ContainedParameters.Any())
            {
                return;
            }

            // Example: with A selected, a tap on B selects B and clears A's flag; a second tap on
            // B sets SelectedParameter to null and every IsSelected to false.
            SelectedParameter = SelectedParameter == parameter ? null : parameter;
            foreach (var other in _parameters)
            {
                other.IsSelected = other == SelectedParameter;
            }
        }

        /// <summary>
        /// Virtual so derived sheets can release more. An override should call this method so the
        /// handlers are detached and the parameters disposed.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (var parameter in _parameters)
            {
                parameter.Tapped -= OnParameterTapped;
                parameter.Dispose();
            }
        }
    }
}
