using Core.Container;

namespace Common.Domain.Application
{
    /// <summary>
    /// The root container, for code that the container does not create (views, static helpers).
    /// The start sets it once the root container is built.
    /// </summary>
    public static class RootResolver
    {
        public static IResolver Instance { get; set; }
    }
}
