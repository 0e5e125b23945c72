/*
 * One row of a symbol list. The name and description are copied from the symbol at construction,
 * and a command passes the name to the given overview callback.
 */
using System;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// One symbol that a broker's message names; tapping it opens the symbol's overview.
    /// </summary>
    public sealed class AffectedSymbolItemViewModel : ViewModel
    {
        public AffectedSymbolItemViewModel(ISymbol symbol, Action<string> showSymbolOverview)
        {
            Name = symbol.Name;
            Description = symbol.Description;
            // Uses the copied Name, so later changes to the symbol object never reach the
            // callback.
            ShowSymbolOverviewCommand = new MobileRelayCommand(() => showSymbolOverview(Name), null, true);
        }

        #region Properties

        public string Name { get; }

        public string Description { get; }

        public IMobileCommand ShowSymbolOverviewCommand { get; }

        #endregion
    }
}
