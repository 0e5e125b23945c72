using System.Diagnostics;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Developer checks of the calling thread. They are compiled only into builds that define
    /// THREAD_ASSERTS, so this build checks nothing.
    /// </summary>
    public static class ThreadAssert
    {
        [Conditional("THREAD_ASSERTS")]
        public static void AlwaysThreadIs(ThreadKind threadKind)
        {
        }

        [Conditional("THREAD_ASSERTS")]
        public static void IsMain()
        {
            AlwaysThreadIs(ThreadKind.Main);
        }

        [Conditional("THREAD_ASSERTS")]
        public static void IsUI()
        {
            AlwaysThreadIs(ThreadKind.Ui);
        }
    }
}
