// Stand-in for the Android device and its .NET bindings: rounds a path's joints by a radius.
namespace Android.Graphics
{
    public class CornerPathEffect : PathEffect
    {
        public CornerPathEffect(float radius)
        {
        }
    }
}
