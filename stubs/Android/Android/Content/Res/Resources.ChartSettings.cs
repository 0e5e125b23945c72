// Stand-in for the Android device and its .NET bindings: the platform's own colours.
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Content.Res
{
    public partial class Resources
    {
        private static readonly Dictionary<int, Color> _platformColors = new Dictionary<int, Color>
        {
            { Android.Resource.Color.Black, Color.Black }
        };
    }
}
