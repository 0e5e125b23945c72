namespace Core.Framework.Extension.Instrumentation
{
    /// <summary>
    /// The developers' test tools (performance logs and the like). They are on only in builds that
    /// define TEST_TOOLS.
    /// </summary>
    public static class TestTools
    {
#if TEST_TOOLS
        public static bool AreEnabled => true;
#else
        public static bool AreEnabled => false;
#endif
    }
}
