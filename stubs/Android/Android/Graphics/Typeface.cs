// Stand-in for the Android device and its .NET bindings: a font family in a style. Nothing is drawn.
namespace Android.Graphics
{
    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface(string familyName, TypefaceStyle style)
        {
            FamilyName = familyName;
            Style = style;
        }

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public string FamilyName { get; }

        public TypefaceStyle Style { get; }

        public static Typeface Create(string familyName, TypefaceStyle style)
        {
            return new Typeface(familyName ?? Default.FamilyName, style);
        }

        public static Typeface Create(Typeface family, TypefaceStyle style)
        {
            return new Typeface((family ?? Default).FamilyName, style);
        }

        public static Typeface DefaultFromStyle(TypefaceStyle style)
        {
            return Create(Default, style);
        }
    }
}
