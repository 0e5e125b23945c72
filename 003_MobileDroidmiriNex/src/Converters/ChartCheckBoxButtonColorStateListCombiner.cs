/*
 * Builds a colour state list with two entries for a chart check box's mark, from two colours of
 * the shared Color type. Both colours are converted to Android ARGB ints.
 */
using Android.Content.Res;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// A chart check box's mark: the first colour while checked, the second otherwise.
    /// </summary>
    public sealed class ChartCheckBoxButtonColorStateListCombiner : ValueCombiner<Color, Color, ColorStateList>
    {
        public static readonly ChartCheckBoxButtonColorStateListCombiner Instance = new ChartCheckBoxButtonColorStateListCombiner();

        private ChartCheckBoxButtonColorStateListCombiner() {}

        protected override ColorStateList Convert(Color checkedColor, Color uncheckedColor)
        {
            // Android uses the first state set the view matches. The empty set matches any state,
            // so it must come last: a checked box gets the first colour, and an unchecked box
            // falls through to the second.
            return new ColorStateList(
                new[] { new[] { Android.Resource.Attribute.StateChecked }, new int[0] },
                new[] { checkedColor.ToAndroidColor().ToArgb(), uncheckedColor.ToAndroidColor().ToArgb() });
        }
    }
}
