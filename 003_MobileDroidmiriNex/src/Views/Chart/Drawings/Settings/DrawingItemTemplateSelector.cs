using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    /// <summary>
    /// The row of each drawing parameter in the drawing sheets' lists.
    /// </summary>
    public sealed class DrawingItemTemplateSelector : TemplateSelectorBase<DrawingItemTemplateSelector.ViewKind>
    {
        public enum ViewKind
        {
            Level
        }

        protected override Dictionary<Type, ViewKind> DataContextToViewKindDictionary { get; } = new()
        {
            { typeof(FibonacciLevelDrawingParameterViewModel), ViewKind.Level }
        };

        protected override Dictionary<ViewKind, int> ViewKindToLayoutIdDictionary { get; } = new()
        {
            { ViewKind.Level, Resource.Layout.item_drawing_parameter_level }
        };

        protected override Dictionary<ViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new()
        {
            { ViewKind.Level, (view, context) => new DrawingParameterLevelItemView(view, context) }
        };
    }
}
