/*
 * Returns a new stopwatch that is not yet started on every call, so callers never share timing
 * state.
 */
using Core.Container.Attributes;

namespace Core.Framework.Extension.Time
{
    [Export(InstanceKind.Singleton, typeof(IStopwatchFactory))]
    public sealed class StopwatchFactory : IStopwatchFactory
    {
        public IStopwatch Create()
        {
            return new SystemStopwatch();
        }
    }
}
