/*
 * Draws the anchor overlays for chart drawings on one panel. The host supplies the rendering
 * models, and a panel view model must also be present. On each draw the view builds one set of
 * renderer arguments and passes it first to the axis aura renderer and then to the crosshair
 * renderer. The ChartTheme setter swaps the color configuration used in those arguments and
 * invalidates the view.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Application.Themes;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    [Register("mirinex.DrawingsAnchorView")]
    public sealed class DrawingsAnchorView : PanelSubView, IDrawingsView
    {
        /// <summary>
        /// Holds text bounds measured per string and paint. It lives as long as the view and is
        /// handed to every new AndroidPixelCanvas, so measurements carry over between frames.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new();
        private readonly IAxisAuraRenderer _axisAuraRenderer;
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private readonly DrawingCrosshairRenderer _drawingCrosshairRenderer;
        private IChartColorConfiguration _chartColorConfiguration;
        private Theme _chartTheme;
        private IRepositoryItems<IRenderingModel> _renderingModels;

        public DrawingsAnchorView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
            // No ChartTheme has been set yet at this point, so this reads the configuration for
            // the field's default value; the setter replaces it later.
            _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);

            _drawingCrosshairRenderer = new DrawingCrosshairRenderer(DroidChartDimensions.Instance);
            _axisAuraRenderer = new AxisAuraRenderer(DroidChartDimensions.Instance);
        }

        public Theme ChartTheme
        {
            set
            {
                _chartTheme = value;
                _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);
                Invalidate();
            }
        }

        protected override bool DrawInFlingMode => true;

        protected override bool IsDrawAllowed => true;

        public void RequestRedraw()
        {
            Invalidate();
        }

        /// <summary>
        /// Only stores the reference and does not invalidate, so the new models appear after
        /// RequestRedraw or another redraw.
        /// </summary>
        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            _renderingModels = renderingModels;
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            // Nothing is drawn until both a panel view model and rendering models exist.
            if (PanelViewModel is null || _renderingModels is null)
            {
                return;
            }

            // The arguments are rebuilt on every draw, so they always carry the current panel
            // context and theme colors.
            var rendererArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext, _chartColorConfiguration, new AndroidPixelCanvas(canvas, _maxTextBoundsCache), canvas);

            // The aura is drawn first so the crosshair lands on top of it. The arguments are
            // passed by ref, so any change the first renderer makes is seen by the second.
            _axisAuraRenderer.Render(_renderingModels, ref rendererArgs);

            _drawingCrosshairRenderer.Render(_renderingModels, ref rendererArgs);
        }
    }
}
