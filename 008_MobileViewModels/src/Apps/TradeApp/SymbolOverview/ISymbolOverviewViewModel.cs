using System.Threading.Tasks;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// The overview screen of one symbol.
    /// </summary>
    public interface ISymbolOverviewViewModel : INavigatableViewModel, IInitializableViewModel
    {
        Task InitializeAsync(SymbolOverviewViewModelParameters parameters);
    }
}
