// Stand-in for the Android device and its .NET bindings: the process's StrictMode policy.
using Java.Util.Concurrent;

namespace Android.OS
{
    /// <summary>
    /// The stand-in has no heap to count, so the VM policy the app sets reports no violation.
    /// </summary>
    public static class StrictMode
    {
        public static void SetVmPolicy(VmPolicy policy)
        {
        }

        public interface IOnVmViolationListener : Android.Runtime.IJavaObject
        {
            void OnVmViolation(Strictmode.Violation v);
        }

        public sealed class VmPolicy : Java.Lang.Object
        {
            private VmPolicy()
            {
            }

            public sealed class Builder : Java.Lang.Object
            {
                public Builder SetClassInstanceLimit(Java.Lang.Class klass, int instanceLimit)
                {
                    return this;
                }

                public Builder PenaltyListener(IExecutor executor, IOnVmViolationListener listener)
                {
                    return this;
                }

                public Builder PenaltyLog()
                {
                    return this;
                }

                public VmPolicy Build() => new VmPolicy();
            }
        }
    }
}
