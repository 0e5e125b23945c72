/*
 * Draws the chart drawings on one panel by handing the current rendering models to an
 * IDrawingRenderer resolved from the service locator. Each draw pairs the panel context and the
 * current theme's color configuration with a fresh AndroidPixelCanvas over the Android canvas.
 * Setting ChartTheme refreshes that configuration and requests a redraw.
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
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    [Register("mirinex.DrawingsView")]
    public sealed class DrawingsView : PanelSubView, IDrawingsView
    {
        /// <summary>
        /// Caches text bounds per string and paint for the view's lifetime; every
        /// AndroidPixelCanvas created in DrawOnCanvas reuses it.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new();
        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private readonly IDrawingRenderer _drawingRenderer;

        private IChartColorConfiguration _chartColorConfiguration;
        private Theme _chartTheme;
        private IEnumerable<IRenderingModel> _renderingModels;

        public DrawingsView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _colorConfigurationProvider = Resolver.Instance.Resolve<IColorConfigurationProvider>();
            // ChartTheme has not been assigned yet here, so this reads the configuration for the
            // default theme value.
            _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);

            _drawingRenderer = Resolver.Instance.Resolve<IDrawingRenderer>();
        }

        public Theme ChartTheme
        {
            get => _chartTheme;
            [UsedImplicitly]
            set
            {
                _chartTheme = value;
                _chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
                // The configuration is replaced before the redraw request, so the next draw
                // already uses the new theme's colors.
                RequestRedraw();
            }
        }

        protected override bool DrawInFlingMode => true;

        protected override bool IsDrawAllowed => true;

        /// <summary>
        /// Stores the models as a plain sequence without redrawing; callers follow with
        /// RequestRedraw to show them.
        /// </summary>
        public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
        {
            _renderingModels = renderingModels;
        }

        public void RequestRedraw()
        {
            Invalidate();
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            // Drawing is skipped until both a panel view model and rendering models are present.
            if (PanelViewModel is null || _renderingModels is null)
            {
                return;
            }

            var rendererArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext, _chartColorConfiguration, new AndroidPixelCanvas(canvas, _maxTextBoundsCache), canvas);

            // The arguments are passed by ref to a single renderer, which draws all models in one
            // call.
            _drawingRenderer.Render(_renderingModels, ref rendererArgs);
        }
    }
}
