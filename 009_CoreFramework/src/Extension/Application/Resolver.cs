using Core.Container;

namespace Core.Framework.Extension.Application
{
    /// <summary>
    /// The app container, for code that the container does not create (views, static helpers). The
    /// start sets it once the container is built.
    /// </summary>
    public static class Resolver
    {
        public static IResolver Instance { get; set; }
    }
}
