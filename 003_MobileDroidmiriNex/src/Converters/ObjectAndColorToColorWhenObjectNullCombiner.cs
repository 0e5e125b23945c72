using Core.Binding.Combiners;
using Core.Framework.Extension.System;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// The colour while the object is null, else null: e.g. a custom colour shown only while no
    /// swatch is selected.
    /// </summary>
    public sealed class ObjectAndColorToColorWhenObjectNullCombiner : ValueCombiner<object, Color, Color?>
    {
        public static readonly ObjectAndColorToColorWhenObjectNullCombiner Instance = new ObjectAndColorToColorWhenObjectNullCombiner();

        private ObjectAndColorToColorWhenObjectNullCombiner() {}

        protected override Color? Convert(object value, Color color) => value == null ? color : null;
    }
}
