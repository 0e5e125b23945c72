// Stand-in for the Android device and its .NET bindings: colours by view state, from a state table.
namespace Android.Content.Res
{
    public partial class ColorStateList
    {
        /// <summary>
        /// The last colour is the one for the default (empty) state, which the stand-in keeps.
        /// </summary>
        public ColorStateList(int[][] states, int[] colors) : this(colors[colors.Length - 1])
        {
        }
    }
}
