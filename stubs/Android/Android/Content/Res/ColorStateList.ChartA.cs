// Stand-in for the Android device and its .NET bindings: colours by view state, one per state set.
namespace Android.Content.Res
{
    public partial class ColorStateList
    {
        /// <summary>
        /// The last colour, for the catch-all empty state set, is kept as the default.
        /// </summary>
        public ColorStateList(int[][] states, int[] colors)
            : this(colors[colors.Length - 1])
        {
            States = states;
            Colors = colors;
        }

        public int[][] States { get; }

        public int[] Colors { get; }
    }
}
