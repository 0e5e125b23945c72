// Stand-in for the Android device and its .NET bindings: a font family in a style. Nothing is drawn.
namespace Android.Graphics
{
    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface(string familyName)
        {
            FamilyName = familyName;
        }

        public static Typeface Default { get; } = new Typeface("sans-serif");

        public string FamilyName { get; }

        public static Typeface Create(string familyName, TypefaceStyle style)
        {
            return new Typeface(familyName ?? Default.FamilyName);
        }

        public static Typeface Create(Typeface family, TypefaceStyle style)
        {
            return new Typeface((family ?? Default).FamilyName);
        }

        public static Typeface DefaultFromStyle(TypefaceStyle style)
        {
            return Create(Default, style);
        }
    }
}
