/*
 * Chooses the row for each drawing parameter in the drawing settings lists by supplying three
 * tables to its base selector: view model type to row kind, row kind to layout resource, and row
 * kind to the view holder built over that inflated layout. The three tables are keyed by the same
 * nine kinds with one entry each, so every view model type listed here reaches both a layout and a
 * holder. A new parameter row needs an entry in all three tables under one new kind.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    /// <summary>
    /// The row of each drawing parameter in the drawing sheets' lists.
    /// </summary>
    public sealed class DrawingItemTemplateSelector : TemplateSelectorBase<DrawingItemTemplateSelector.ViewKind>
    {
        /// <summary>
        /// Row kinds; each one is a key in the type table, the layout table and the view holder
        /// table below, so a kind missing from any table has nothing to map to there.
        /// </summary>
        public enum ViewKind
        {
            Level,
            Color,
            ColorAndOpacity,
            MagnetSelector,
            MagnetButtons,
            Pips,
            Opacity,
            Text,
            Levels
        }

        /// <summary>
        /// Nine view model types, one for each kind, so no two parameter types share a row kind and
        /// each type gets its own layout and holder.
        /// </summary>
        protected override Dictionary<Type, ViewKind> DataContextToViewKindDictionary { get; } = new()
        {
            { typeof(FibonacciLevelDrawingParameterViewModel), ViewKind.Level },
            { typeof(DrawingColorParameterViewModel), ViewKind.Color },
            { typeof(ColorAndOpacityRowParameterViewModel), ViewKind.ColorAndOpacity },
            { typeof(MagnetTypeSelectorParameterViewModel), ViewKind.MagnetSelector },
            { typeof(MagnetTypeThreeButtonsParameterViewModel), ViewKind.MagnetButtons },
            { typeof(PipsParameterViewModel), ViewKind.Pips },
            { typeof(SliderOpacityDrawingParameterViewModel), ViewKind.Opacity },
            { typeof(TextParameterViewModel), ViewKind.Text },
            { typeof(DrawingLevelsParameterViewModel), ViewKind.Levels }
        };

        /// <summary>
        /// Layout inflated for each kind's row; Level and Levels are separate rows, one for a
        /// single Fibonacci level parameter and one for the whole levels parameter, each with its
        /// own layout.
        /// </summary>
        protected override Dictionary<ViewKind, int> ViewKindToLayoutIdDictionary { get; } = new()
        {
            { ViewKind.Level, Resource.Layout.item_drawing_parameter_level },
            { ViewKind.Color, Resource.Layout.drawing_color_parameter_item },
            { ViewKind.ColorAndOpacity, Resource.Layout.drawing_setting_color_and_opacity_row_item },
            { ViewKind.MagnetSelector, Resource.Layout.drawing_setting_magnet_type_selector_item },
            { ViewKind.MagnetButtons, Resource.Layout.drawing_setting_magnet_type_three_buttons_item },
            { ViewKind.Pips, Resource.Layout.drawing_setting_pips_item },
            { ViewKind.Opacity, Resource.Layout.drawing_setting_slider_opacity_item },
            { ViewKind.Text, Resource.Layout.drawing_setting_text_item },
            { ViewKind.Levels, Resource.Layout.drawing_levels_parameter_item }
        };

        /// <summary>
        /// Each factory takes the inflated row view and its binding context and builds a new holder
        /// every time a row is created, so no holder is shared between rows.
        /// </summary>
        protected override Dictionary<ViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new()
        {
            { ViewKind.Level, (view, context) => new DrawingParameterLevelItemView(view, context) },
            { ViewKind.Color, (view, context) => new DrawingColorParameterItemView(view, context) },
            { ViewKind.ColorAndOpacity, (view, context) => new DrawingSettingColorAndOpacityRowItemView(view, context) },
            { ViewKind.MagnetSelector, (view, context) => new DrawingSettingMagnetTypeSelectorItemView(view, context) },
            { ViewKind.MagnetButtons, (view, context) => new DrawingSettingMagnetTypeThreeButtonsItemView(view, context) },
            { ViewKind.Pips, (view, context) => new DrawingSettingPipsItemView(view, context) },
            { ViewKind.Opacity, (view, context) => new DrawingSettingSliderOpacityItemView(view, context) },
            { ViewKind.Text, (view, context) => new DrawingSettingTextItemView(view, context) },
            { ViewKind.Levels, (view, context) => new Levels.DrawingLevelsParameterView(view, context) }
        };
    }
}
