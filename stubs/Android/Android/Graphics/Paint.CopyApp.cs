// Stand-in for the Android device and its .NET bindings: a paint's smoothing and shader, kept.
namespace Android.Graphics
{
    public partial class Paint
    {
        public bool AntiAlias { get; set; }

        public Shader Shader { get; private set; }

        public Shader SetShader(Shader shader)
        {
            Shader = shader;
            return shader;
        }
    }
}
