/*
 * Packs a flag and a colour into one tuple so that a single binding can carry both. The shared
 * Instance is the only object of this class.
 */
using System;
using Core.Binding.Combiners;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// The flag and the colour as one pair.
    /// </summary>
    public sealed class BooleanAndColorCombiner : ValueCombiner<bool, Color, Tuple<bool, Color>>
    {
        public static readonly BooleanAndColorCombiner Instance = new BooleanAndColorCombiner();

        private BooleanAndColorCombiner() {}

        protected override Tuple<bool, Color> Convert(bool value, Color color) => Tuple.Create(value, color);
    }
}
