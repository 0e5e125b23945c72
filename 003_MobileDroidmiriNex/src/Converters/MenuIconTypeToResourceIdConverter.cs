/*
 * Maps an optional menu icon type to a drawable id through a static lookup table, whose keys are
 * enum values and whose values are drawable ids. Null gives null, a listed type gives its
 * drawable, and an unlisted type throws, so each MenuIconType shown in a menu needs an entry here.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class MenuIconTypeToResourceIdConverter
        : ValueConverter<MenuIconType?, int?>
    {
        public static readonly MenuIconTypeToResourceIdConverter Instance = new MenuIconTypeToResourceIdConverter();

        /// <summary>
        /// Built once when the type initializes. A duplicate key would throw ArgumentException
        /// there, which surfaces as TypeInitializationException on first use, while several keys
        /// may share a drawable, as Account and MyProfile do.
        /// </summary>
        private static readonly Dictionary<MenuIconType, int> _imageResourceIdByMenuIconType = new Dictionary<MenuIconType, int>
        {
            // TrashBin is the delete-account item's icon.
            { MenuIconType.TrashBin, Resource.Drawable.ic_trash_bin },
            // Menu Icons
            { MenuIconType.MenuItem_Account, Resource.Drawable.ic_account_setings },
            { MenuIconType.MenuItem_MyProfile, Resource.Drawable.ic_account_setings },
            { MenuIconType.MenuItem_Preferences, Resource.Drawable.ic_preferences },
            { MenuIconType.MenuItem_LoginSecurity, Resource.Drawable.ic_account_safety_support },
            { MenuIconType.MenuItem_HelpAndContact, Resource.Drawable.ic_profile_help_contact },
            { MenuIconType.MenuItem_SupportChat, Resource.Drawable.price_alert },
            { MenuIconType.MenuItem_HelpCentre, Resource.Drawable.ic_help_centre },
            { MenuIconType.MenuItem_Webinars, Resource.Drawable.ic_webinars },
            { MenuIconType.MenuItem_Education, Resource.Drawable.ic_education },
            { MenuIconType.MenuItem_License, Resource.Drawable.ic_agreement },
            { MenuIconType.MenuItem_PrivacyPolicy, Resource.Drawable.ic_profile_privacy },
            { MenuIconType.MenuItem_Logout, Resource.Drawable.ic_profile_logout },
            { MenuIconType.MenuItem_News, Resource.Drawable.ic_financial_news_menu },
            { MenuIconType.MenuItem_ProfessionalServices, Resource.Drawable.ic_employment },
            { MenuIconType.MenuItem_AlgoSdk, Resource.Drawable.ic_algo_index },
            { MenuIconType.MenuItem_Leaderboard, Resource.Drawable.ic_ranking },
            { MenuIconType.MenuItem_Signals, Resource.Drawable.ic_signals },
            { MenuIconType.MenuItem_TradingCentralRecommendations, Resource.Drawable.ic_trading_central },
            { MenuIconType.MenuItem_TradingCentralClassics, Resource.Drawable.ic_classic },
            { MenuIconType.MenuItem_TradingCentralTechnicalSnaphot, Resource.Drawable.ic_technical_snapshot },
            { MenuIconType.MenuItem_TradingCentralTechnicalAnalysis, Resource.Drawable.ic_technical_analysis_menu },
            { MenuIconType.MenuItem_TradingCentralFundamentals, Resource.Drawable.ic_fundamental_forex_menu },
            { MenuIconType.MenuItem_TradingCentralTechnicalIdeas, Resource.Drawable.ic_speaker },
            { MenuIconType.MenuItem_Automate, Resource.Drawable.ic_auto_trading_setting },
            { MenuIconType.MenuItem_SpreadChart, Resource.Drawable.spread_chart_logo_menu },
            { MenuIconType.MenuItem_PriceAlerts, Resource.Drawable.ic_price_alert }
        };

        /// <summary>
        /// Private constructor so Instance is the only converter; the table is static and shared in
        /// any case.
        /// </summary>
        private MenuIconTypeToResourceIdConverter() {}

        /// <summary>
        /// Forwards the nullable value unchanged; the private static Convert holds all the logic.
        /// </summary>
        protected override int? TypedConvert(MenuIconType? menuIconType, object parameter)
        {
            return Convert(menuIconType);
        }

        private static int? Convert(MenuIconType? menuIconType)
        {
            // A missing icon type is accepted and yields a null drawable id.
            if (!menuIconType.HasValue)
            {
                return null;
            }

            // For example, MenuItem_News returns ic_financial_news_menu, while a value with no
            // entry skips this branch.
            if (_imageResourceIdByMenuIconType.ContainsKey(menuIconType.Value))
            {
                return _imageResourceIdByMenuIconType[menuIconType.Value];
            }

            // The exception carries the unmapped value, so the failing icon type is visible.
            throw new ArgumentOutOfRangeException(nameof(menuIconType), menuIconType, null);
        }
    }
}
