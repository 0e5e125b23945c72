using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// The fragment shown on top; read on the UI thread.
    /// </summary>
    public interface ITopFragmentUIThreadService
    {
        /// <summary>
        /// Null while no fragment is shown.
        /// </summary>
        IFragmentWithDataContext TopFragment { get; }
    }
}
