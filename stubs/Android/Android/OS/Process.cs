// Stand-in for the Android device and its .NET bindings: the app's process.
namespace Android.OS
{
    /// <summary>
    /// The device ends a process it is asked to kill; the stand-in keeps the id, and the host ends
    /// its run when it sees the app closed.
    /// </summary>
    public static class Process
    {
        /// <summary>
        /// The stand-in's record of the process last asked to be killed, 0 if none.
        /// </summary>
        public static int KilledPid { get; private set; }

        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            KilledPid = pid;
        }
    }
}
