/*
 * Deal details item whose content is a single title string.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items
{
    public interface ITitleItemViewModel : IInfoItemViewModel
    {
        /// <summary>
        ///     Деталь инструмента
        /// </summary>
        string Title { get; }
    }
}
