/*
 * Draws an equity chart on an Android canvas: an optional grid, a shaded band between each point's
 * min and max equity, a line for equity value and a line for balance. Setting Equities computes a
 * rounded min/max range and from it a y transformation. The transformation needs a non-zero
 * Height, so OnSizeChanged rebuilds it once the view is measured. Every setter calls Invalidate,
 * and OnDraw turns the stored values into pixel points through EquityChartPointCalculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Common.Domain.Copy.Equity;
using Core.Framework.Extension.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.EquityChart;

/// <summary>
/// Gives the class a fixed Java-side name so XML layouts can declare this view.
/// </summary>
[Register("mirinex.EquityChartCanvasView")]
public sealed class EquityChartCanvasView : View
{
    /// <summary>
    /// Passed to AddTransparency to tint the min/max band when IsLive is true.
    /// </summary>
    public const byte LiveChartOpacity = 20;
    
    public const byte DemoChartOpacity = 30;

    private readonly Color _demoColor;
    
    private readonly Color _liveColor;

    private readonly Color _balanceColor;

    private bool _isLive;

    /// <summary>
    /// Keeps its previous value when Equities is set to null or an empty list.
    /// </summary>
    private MinMax _equityMinMax;

    private IReadOnlyList<Equity> _equities;
    
    /// <summary>
    /// Stays null until Equities is non-empty and Height is non-zero; OnDraw draws only the grid
    /// while it is null.
    /// </summary>
    private IYTransformation _yTransformation;

    /// <summary>
    /// Y positions in pixels; OnDraw casts each value to float.
    /// </summary>
    private ICollection<double> _horizontalLines = Array.Empty<double>();

    /// <summary>
    /// X positions in pixels.
    /// </summary>
    private ICollection<float> _verticalLines = Array.Empty<float>();
    
    public EquityChartCanvasView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        _liveColor = Resource.Color.miriNex_greenTrade.ColorFromResourceId();
        _demoColor = Resource.Color.miriNex_blueCyan.ColorFromResourceId();
        _balanceColor = Resource.Color.miriNex_accent.ColorFromResourceId();
    }
    
    private Color LineColor => IsLive ? _liveColor : _demoColor;

    private IYTransformation YTransformation => _yTransformation;

    public IReadOnlyList<Equity> Equities
    {
        get => _equities;
        [UsedImplicitly]
        set
        {
            _equities = value;

            // Must run before CalculateYTransformation, which reads _equityMinMax.
            CalculateEquityMinMax();
            CalculateYTransformation();

            Invalidate();
        }
    }

    public bool IsLive
    {
        get => _isLive;
        [UsedImplicitly]
        set
        {
            _isLive = value;
            Invalidate();
        }
    }
    
    public void SetVerticalLines(ICollection<float> verticalLines)
    {
        _verticalLines = verticalLines;
        Invalidate();
    }

    public void SetHorizontalLines(ICollection<double> horizontalLines)
    {
        _horizontalLines = horizontalLines;
        Invalidate();
    }

    private void Predraw(Canvas canvas)
    {
        // The grid is drawn only when both line sets are non-empty; this also keeps the First()
        // call in DrawGrid from running on an empty collection.
        if (_verticalLines.Count > 0 && _horizontalLines.Count > 0)
        {
            DrawGrid(canvas);
        }
    }

    private void DrawGrid(Canvas canvas)
    {
        var gridPaint = PaintCache.Instance
            .GetImmutableAntiAliasedStrokePaint(Resource.Color.miriNex_chartGrid);

        foreach (var line in _horizontalLines)
        {
            // Horizontal lines span the full width.
            canvas.DrawLine(0f, (float) line, Width, (float) line, gridPaint);
        }

        var firstHorizontalLine = _horizontalLines.First();

        foreach (var line in _verticalLines)
        {
            // Vertical lines start at the first horizontal line's y and run to the bottom edge.
            canvas.DrawLine(line, (float) firstHorizontalLine, line, Height, gridPaint);
        }
    }

    protected override void OnDraw(Canvas canvas)
    {
        base.OnDraw(canvas);

        if (canvas is null)
        {
            return;
        }

        Predraw(canvas);

        if (Equities is null || Equities.Count == 0 || YTransformation is null)
        {
            return;
        }

        // Despite its name, this series traces EquityValue and is stroked in the live/demo colour.
        var balancePoints = EquityChartPointCalculator.CreatePoints(
            YTransformation,
            Equities,
            Width,
            equity => equity.EquityValue,
            (x, y) => new PointF(x, y));

        var balanceLinePoints = EquityChartPointCalculator.CreatePoints(
            YTransformation,
            Equities,
            Width,
            equity => equity.Balance,
            (x, y) => new PointF(x, y));

        var sortedMaxEquities = EquityChartPointCalculator.CreatePoints(
            YTransformation,
            Equities,
            Width,
            equity => equity.MaxEquity,
            (x, y) => new PointF(x, y));
        
        var sortedMinEquities = EquityChartPointCalculator.CreatePoints(
            YTransformation,
            Equities,
            Width,
            equity => equity.MinEquity,
            (x, y) => new PointF(x, y));

        var opacity = IsLive ? LiveChartOpacity : DemoChartOpacity;

        // Start and end colours are the same, so the band has one uniform tint.
        var lineStartColor = LineColor.AddTransparency(opacity);
        var lineEndColor = lineStartColor;
        
        // The band is drawn before the two strokes, so the lines appear on top of it.
        canvas.DrawGradient(sortedMinEquities, sortedMaxEquities, lineStartColor, lineEndColor);
        
        canvas.DrawStroke(balancePoints, LineColor);
        canvas.DrawStroke(balanceLinePoints, _balanceColor);
    }

    private void CalculateEquityMinMax()
    {
        if (Equities is null || Equities.Count == 0)
        {
            return;
        }

        var equityMinMax = Equities.GetMinMaxByAllValues();
        _equityMinMax = equityMinMax.GetRoundedEquityMinMax();
    }

    private void CalculateYTransformation()
    {
        // Before the first layout Height is 0; the call is skipped and OnSizeChanged repeats it
        // later.
        if (Equities is null || Equities.Count == 0 || Height == 0)
        {
            return;
        }

        _yTransformation = YTransformationFactory.Create(_equityMinMax.Min, _equityMinMax.Max, Height);
    }

    protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
    {
        base.OnSizeChanged(width, height, oldWidth, oldHeight);

        CalculateYTransformation();

        Invalidate();
    }
}
