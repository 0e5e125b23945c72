using System.Threading.Tasks;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model that initializes asynchronously after it is created.
    /// </summary>
    public interface IInitializableViewModel : IViewModel
    {
        /// <summary>
        /// Completes when the view model is initialized.
        /// </summary>
        Task Initialization { get; }
    }
}
