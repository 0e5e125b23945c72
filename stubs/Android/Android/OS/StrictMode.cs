// Stand-in for the Android device and its .NET bindings: the process's StrictMode policy.
using System;
using System.Collections.Generic;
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
            internal VmPolicy(Dictionary<Type, int> classInstanceLimits, IExecutor executor, IOnVmViolationListener listener, bool penaltyLog)
            {
                ClassInstanceLimits = classInstanceLimits;
                Executor = executor;
                Listener = listener;
                PenaltyLog = penaltyLog;
            }

            public IReadOnlyDictionary<Type, int> ClassInstanceLimits { get; }

            public IExecutor Executor { get; }

            public IOnVmViolationListener Listener { get; }

            public bool PenaltyLog { get; }

            public sealed class Builder : Java.Lang.Object
            {
                private readonly Dictionary<Type, int> _limits = new Dictionary<Type, int>();
                private IExecutor _executor;
                private IOnVmViolationListener _listener;
                private bool _penaltyLog;

                public Builder SetClassInstanceLimit(Java.Lang.Class klass, int instanceLimit)
                {
                    _limits[klass.Type] = instanceLimit;
                    return this;
                }

                public Builder PenaltyListener(IExecutor executor, IOnVmViolationListener listener)
                {
                    _executor = executor;
                    _listener = listener;
                    return this;
                }

                public Builder PenaltyLog()
                {
                    _penaltyLog = true;
                    return this;
                }

                public VmPolicy Build() => new VmPolicy(_limits, _executor, _listener, _penaltyLog);
            }
        }
    }
}
