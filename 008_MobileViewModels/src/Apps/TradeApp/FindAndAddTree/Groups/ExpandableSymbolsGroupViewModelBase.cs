/*
 * The base for collapsible symbol groups. It holds a fixed list of symbols and an expanded flag
 * that its command toggles; groups start collapsed. IsExpandedChanged is raised only when the flag
 * really changes, which lets the owner of the tree rebuild its flattened rows.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// A group header of the symbol tree; its symbols are shown below it while it is expanded.
    /// </summary>
    public abstract class ExpandableSymbolsGroupViewModelBase : ViewModel
    {
        protected ExpandableSymbolsGroupViewModelBase(IReadOnlyList<ILightSymbolViewModel> symbols, IMobileRelayCommandFactory commandFactory)
        {
            Symbols = symbols;
            ToggleIsExpandedCommand = commandFactory.Create(() => IsExpanded = !IsExpanded, null, true);
        }

        public abstract string Name { get; }

        public IReadOnlyList<ILightSymbolViewModel> Symbols { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            // The setter is private, so outside code can change the flag only through
            // ToggleIsExpandedCommand.
            private set
            {
                if (SetProperty(ref _isExpanded, value))
                {
                    IsExpandedChanged?.Invoke();
                }
            }
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public event Action IsExpandedChanged;

        private bool _isExpanded;
    }
}
