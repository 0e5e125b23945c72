// Stand-in for the Android device and its .NET bindings: a drawable's level, kept as set.
namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        public int Level { get; private set; }

        public bool SetLevel(int level)
        {
            var changed = Level != level;
            Level = level;
            return changed;
        }
    }
}
