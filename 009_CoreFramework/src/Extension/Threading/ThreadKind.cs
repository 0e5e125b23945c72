namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// The app's two kinds of thread: the UI thread, and the main thread on which the domain runs.
    /// </summary>
    public enum ThreadKind
    {
        Ui,
        Main
    }
}
