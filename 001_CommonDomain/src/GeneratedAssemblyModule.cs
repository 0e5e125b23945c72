#pragma warning disable 1591

namespace Common.Domain
{
    using Core.Container.Build;
    using Core.Container.Modules;
    #region Imports

    using global::System;
    using global::System.Collections.Concurrent;
    #if NETFX_CORE
    using global::System.Threading.Tasks;
    #else
    using global::System.Threading;
    #endif
    using global::Core.Container.Aliases;
    using global::Common.Domain.Symbols.DisplayData;
    using global::Common.Domain.Symbols.DisplayData.Abstract;
    using global::Common.Domain.Symbols.DisplayData.Abstract.Design;
    using global::Common.Domain.Symbols.DisplayData.Comparer;
    using global::Common.Domain.Symbols.DisplayData.Comparer.Design;
    using global::Common.Domain.Symbols.DisplayData.Display;
    using global::Common.Domain.Symbols.DisplayData.Display.Design;
    using global::Common.Domain.Symbols.DisplayData.FxSum;
    using global::Common.Domain.Symbols.DisplayData.FxSum.Design;
    using global::Common.Domain.Symbols.DisplayData.Search;
    using global::Common.Domain.Symbols.DisplayData.Search.Design;
    using global::Common.Domain.Symbols.DisplayData.SupportNotAvailable;
    using global::Common.Domain.Symbols.DisplayData.SupportNotAvailable.Design;
    using global::Common.Domain.Symbols.Search;
    using global::Common.Domain.Symbols.Search.Abstract;
    using global::Common.Domain.Symbols.Search.Abstract.Design;
    using global::Common.Domain.Symbols.Search.Comparer;
    using global::Common.Domain.Symbols.Search.Comparer.Design;
    using global::Common.Domain.Symbols.Search.MatchTheme;
    using global::Common.Domain.Symbols.Search.MatchTheme.Design;
    using global::Common.Domain.Symbols.Search.TermGroupBuilder;
    using global::Common.Domain.Symbols.Search.TermGroupBuilder.Design;
    using global::Common.Domain.Quotes;
    using global::Common.Domain.Quotes.Design;
    using global::Common.Domain.GuiSettings;
    using global::Common.Domain.GuiSettings.Design;
    using global::Common.Domain.Helpers;
    using global::Common.Domain.Helpers.Design;
    using global::Common.Domain.History.CachedClosedPositionViewModelItemFactory;
    using global::Common.Domain.History.CachedClosedPositionViewModelItemFactory.Design;
    using global::Common.Domain.Copy;
    using global::Common.Domain.Copy.Locales;
    using global::Common.Domain.Copy.Locales.Design;
    using global::Common.Domain.Copy.Roi;
    using global::Common.Domain.Copy.Roi.Design;
    using global::Common.Domain.Maturity;
    using global::Common.Domain.Maturity.MaturityAccount;
    using global::Common.Domain.Maturity.MaturityAccount.Design;
    using global::Common.Domain.Maturity.MaturityDetailsProvider;
    using global::Common.Domain.Maturity.MaturityDetailsProvider.Design;
    using global::Common.Domain.Maturity.MaturityLabel;
    using global::Common.Domain.Maturity.MaturityLabel.Design;
    using global::Common.Domain.Maturity.MaturityRequirement;
    using global::Common.Domain.Maturity.MaturityRequirement.Design;
    using global::Common.Domain.Maturity.MaturityRequirement.MinucipTacticalOpenPosition;
    using global::Common.Domain.Maturity.MaturityRequirement.MinucipTacticalOpenPosition.Design;
    using global::Common.Domain.Maturity.MaturityRequirement.UsageInMonths;
    using global::Common.Domain.Maturity.MaturityRequirement.UsageInMonths.Design;
    using global::Common.Domain.Maturity.Restriction;
    using global::Common.Domain.Maturity.Restriction.AccountRestriction;
    using global::Common.Domain.Maturity.Restriction.AccountRestriction.Design;
    using global::Common.Domain.Maturity.Restriction.ProMaturityRestriction;
    using global::Common.Domain.Maturity.Restriction.ProMaturityRestriction.Design;
    using global::Common.Domain.Notification;
    using global::Common.Domain.Notification.Design;
    using global::Common.Domain.PremiumPlan;
    using global::Common.Domain.PremiumPlan.Design;
    using global::Common.Domain.Symbols.BidAskSupport;
    using global::Common.Domain.Symbols.BidAskSupport.Provider;
    using global::Common.Domain.Symbols.BidAskSupport.Provider.Design;
    using global::Common.Domain.Symbols.Choice.ChoiceProvider.DesignMode;
    using global::Common.Domain.Symbols.Choice.ChoiceProvider.DesignMode.Design;
    using global::Common.Domain.Symbols.Choice.ChoiceProvider.Provider;
    using global::Common.Domain.Symbols.Choice.ChoiceProvider.Provider.Design;
    using global::Common.Domain.Symbols.Choice.CommonSettingsController;
    using global::Common.Domain.Symbols.Choice.CommonSettingsController.Design;
    using global::Common.Domain.Symbols.Choice.CommonSettingsController.State;
    using global::Common.Domain.Symbols.Choice.CommonSettingsController.State.Design;
    using global::Common.Domain.Symbols.Quotes;
    using global::Common.Domain.Symbols.Quotes.Design;
    using global::Common.Domain.Symbols.SpreadIndicatorViewModelFactory;
    using global::Common.Domain.Symbols.SpreadIndicatorViewModelFactory.Design;
    using global::Common.Domain.Tooltips;
    using global::Common.Domain.Tooltips.Design;
    using global::Common.Domain.Trading.Positions;
    using global::Common.Domain.Trading.Positions.Modification;
    using global::Common.Domain.Trading.Positions.Modification.TradingStrategy;
    using global::Common.Domain.Trading.Positions.Modification.TradingStrategy.Design;
    using global::Common.Domain.Utils;
    using global::Common.Domain.Utils.Design;

    #endregion
    
    #pragma warning disable 1591

    /// <summary>
    /// Included in the container to provide the generated factories.
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("cDeployer", null)]
    public class GeneratedAssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Registers the services the assembly provides in a container builder.
        /// </summary>
        /// <param name="builder">The container builder.</param>
    public void RegisterServices(IContainerBuilder builder)
    {
    }
    }
}
#pragma warning restore 1591
