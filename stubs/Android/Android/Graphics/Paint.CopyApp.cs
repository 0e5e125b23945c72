// Stand-in for the Android device and its .NET bindings: a paint's smoothing, kept, and shader.
namespace Android.Graphics
{
    public partial class Paint
    {
        public bool AntiAlias { get; set; }

        public Shader SetShader(Shader shader)
        {
            return shader;
        }
    }
}
