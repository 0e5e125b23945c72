// Stand-in for the Android device and its .NET bindings: dashes a path: the on and off lengths, kept.
namespace Android.Graphics
{
    public class DashPathEffect : PathEffect
    {
        public DashPathEffect(float[] intervals, float phase)
        {
        }
    }
}
