/*
 * Lists the icons a menu entry can show: a trash bin plus one per menu item, named after that
 * item. Values are implicit and count from 0 in declaration order, so adding or moving a member
 * renumbers every member after it.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// The icon a menu item shows.
    /// </summary>
    public enum MenuIconType
    {
        /// <summary>
        /// TrashBin is 0, which is also the value of an unset MenuIconType.
        /// </summary>
        TrashBin,
        MenuItem_Account,
        MenuItem_MyProfile,
        MenuItem_Preferences,
        MenuItem_LoginSecurity,
        MenuItem_HelpAndContact,
        MenuItem_SupportChat,
        MenuItem_HelpCentre,
        MenuItem_Webinars,
        MenuItem_Education,
        MenuItem_License,
        MenuItem_PrivacyPolicy,
        MenuItem_Logout,
        MenuItem_News,
        MenuItem_ProfessionalServices,
        MenuItem_AlgoSdk,
        MenuItem_Leaderboard,
        MenuItem_Signals,
        MenuItem_TradingCentralRecommendations,
        MenuItem_TradingCentralClassics,
        MenuItem_TradingCentralTechnicalSnaphot,
        MenuItem_TradingCentralTechnicalAnalysis,
        MenuItem_TradingCentralFundamentals,
        MenuItem_TradingCentralTechnicalIdeas,
        MenuItem_Automate,
        MenuItem_SpreadChart,
        MenuItem_PriceAlerts
    }
}
