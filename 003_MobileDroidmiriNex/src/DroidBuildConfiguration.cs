/*
 * Supplies the Android build's fixed settings through explicit interface implementations, so each
 * value can be read only through an IDroidBuildConfiguration, IBuildConfiguration or
 * IShowDevelopmentFeatures reference. Instance lazily creates one shared object and returns it on
 * every later read. Most members return literal constants. The two WebSocket port members instead
 * read MainApplication.ProxyPort on each access. PartnerInfo builds a new object on each read.
 */
using System;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Configuration;

namespace Mobile.Droid.miriNex
{
    public sealed class DroidBuildConfiguration : IDroidBuildConfiguration, IBuildConfiguration, IShowDevelopmentFeatures
    {
        /// <summary>
        /// Holds the shared object once Instance has created it, and stays null until then.
        /// </summary>
        private static IDroidBuildConfiguration _instance;
        /// <summary>
        /// On the first read the ??-assignment constructs the object and stores it. Later reads
        /// return that stored object, and the result is typed as IDroidBuildConfiguration.
        /// </summary>
        public static IDroidBuildConfiguration Instance => _instance ?? (_instance = new DroidBuildConfiguration());
        
        /// <summary>
        /// ShowTestTools and ShowDevelopmentFeatures are both false in this build.
        /// </summary>
        bool IShowDevelopmentFeatures.ShowTestTools => false;

        bool IShowDevelopmentFeatures.ShowDevelopmentFeatures => false;

        string IBuildConfiguration.MarketUrl => @"https://play.google.com/store/apps/details?id=com.calvonia.ct";

        /// <summary>
        /// This is not a literal. It reads MainApplication.ProxyPort on every access, so a change
        /// to that value is seen by the next reader.
        /// </summary>
        int IBuildConfiguration.ServerWebSocketPort => MainApplication.ProxyPort;

        /// <summary>
        /// The socket connect timeout and the SslStream authentication timeout are both 10 seconds,
        /// so each stage of connecting gets its own 10-second limit.
        /// </summary>
        int IBuildConfiguration.SocketConnectTimeoutInSeconds => 10;

        int IBuildConfiguration.SslStreamAuthenticateTimeoutInSeconds => 10;

        string IBuildConfiguration.MaintenanceUrl => @"https://plist.platform.example/maintenance.json";

        int? IBuildConfiguration.NewBpaProxyCount => null;

        string IBuildConfiguration.NewBpaProxyListUrl => @"https://plist.platform-cloud.example/cs/calvonia/plist";
        string IBuildConfiguration.NewBpaConnectionsTestUrl => @"";

        /// <summary>
        /// TwoComponentVersion must match the first two dot-separated parts of Version:
        /// "4.6.65534.54384" gives "4.6". Change both together.
        /// </summary>
        string IBuildConfiguration.Version => @"4.6.65534.54384";

        string IBuildConfiguration.TwoComponentVersion => @"4.6";

        string IBuildConfiguration.RevisionNumber => @"dae6dc2383fa47e613dc4ace10d3881e222e6424";

        bool IBuildConfiguration.IsLocalBuild => false;

        string IBuildConfiguration.ProductName => @"CALVONIA miriNex";

        string IBuildConfiguration.OriginalImmutableSimplifiedName => @"CALVONIA";

        string IBuildConfiguration.OriginalBrokerName => @"CALVONIA";

        /// <summary>
        /// The false flag and the null ElronexBrokerInfo go together. Switching the flag on would
        /// also require returning an info object.
        /// </summary>
        bool IBuildConfiguration.IsElronexBroker => false;

        IElronexBrokerInfo IBuildConfiguration.ElronexBrokerInfo => null;

        string IBuildConfiguration.MiriNexIdName => @"miriNex ID";

        string IBuildConfiguration.CBraltarUrl => @"https://cbraltar3.platform.example/hello/";

        string IBuildConfiguration.CBraltarTroubleshootingUrl => @"https://cbraltar3.platform.example/troubleshooting/";

        /// <summary>
        /// Sets the memory log limit at 10000 messages.
        /// </summary>
        int IBuildConfiguration.MemoryLogMaxMessages => 10000;

        string IBuildConfiguration.SSOUrl => @"https://id-ct.broker.example";

        /// <summary>
        /// Uses the same MainApplication.ProxyPort as ServerWebSocketPort, so both ports always
        /// report the same number.
        /// </summary>
        int IBuildConfiguration.CIdWebSocketPort => MainApplication.ProxyPort;

        /// <summary>
        /// A new PartnerInfo with an empty RedirectDestination array is built on every read, so two
        /// reads never return the same instance.
        /// </summary>
        IPartnerInfo IBuildConfiguration.PartnerInfo => new PartnerInfo(@"", new RedirectDestination[0]);

        string IBuildConfiguration.ApplicationId => @"<APPLICATION_ID>";

        string IBuildConfiguration.GATrackId => @"<GA_TRACK_ID>";

        string IBuildConfiguration.AppsFlyerKey => @"<APPSFLYER_KEY>";

        string IBuildConfiguration.AppCenterSecretKey => @"<APPCENTER_SECRET_KEY>";

        string IBuildConfiguration.MiriNexWebUrl => @"https://ct.broker.example";

        string IBuildConfiguration.DeeplinkHost => @"ct.broker.example";

        string IBuildConfiguration.CustomLinkScheme => @"calvonia";

        /// <summary>
        /// The background activity timeout of 60 seconds is four keep-alive periods of 15 seconds.
        /// </summary>
        TimeSpan IDroidBuildConfiguration.DefaultKeepAlivePeriod => TimeSpan.FromSeconds(15);

        TimeSpan IDroidBuildConfiguration.BackgroundActivityTimeout => TimeSpan.FromSeconds(60);

        bool IDroidBuildConfiguration.IsSilentStartEnabled => false;

        bool IBuildConfiguration.IsAreaChartSelectedByDefault => false;

        bool IBuildConfiguration.ShowPromptReview => true;

        int IBuildConfiguration.PromptReviewProfit => 30;

        bool IBuildConfiguration.IsKycScoringEnable => false;

        string IBuildConfiguration.BranchApiKey => @"<BRANCH_API_KEY>";

        bool IBuildConfiguration.IsApplicationVersionConsistencyCheckEnabled => true;

        string IBuildConfiguration.ShareTermsLink => @"https://platform.example/eula/";

        bool IBuildConfiguration.AgreementNeedConfirm => true;

        /// <summary>
        /// MaintenanceModeEnabled is true, alongside the MaintenanceUrl value set above.
        /// </summary>
        bool IBuildConfiguration.MaintenanceModeEnabled => true;

        bool IBuildConfiguration.IsBbspEnabled => false;

        bool IBuildConfiguration.SendFacebookAnalytics => false;

        bool IBuildConfiguration.IsAbTestingEnabled => false;

        bool IBuildConfiguration.SendFirebaseAnalytics => false;

        string IBuildConfiguration.SegmentToken => @"";

        bool IBuildConfiguration.SendPersonalDataToAnalytics => false;

        bool IBuildConfiguration.SendAnonymousSegmentEvents => false;

        EmbeddedDepositWithdrawalConfiguration IBuildConfiguration.EmbeddedDepositWithdrawalConfiguration => null;

        bool IBuildConfiguration.IgnoreTradingAccountAccessRightsForSymbolStatus => false;

        bool IBuildConfiguration.DisableSignOutButton => false;

        int IBuildConfiguration.MaxPositionsAndOrdersPerChart => 10;

        bool IBuildConfiguration.IsGoogleAuthEnabled => true;

        bool IBuildConfiguration.IsFacebookAuthEnabled => true;

        /// <summary>
        /// The property type is nullable, but this build always returns a concrete
        /// AttributionSystem value.
        /// </summary>
        AttributionSystem? IBuildConfiguration.AttributionSystem => Common.Domain.Application.Configuration.AttributionSystem.Appsflyer;

        bool IBuildConfiguration.CustomSolsatoAuthScreen => false;

        /// <summary>
        /// Empty because CustomSolsatoAuthScreen is false; a theme name is needed only when that
        /// flag is switched on.
        /// </summary>
        string IDroidBuildConfiguration.CustomSolsatoAuthScreenThemeName => @"";

        /// <summary>
        /// CrossBrokerType.None is the value chosen here.
        /// </summary>
        CrossBrokerType IBuildConfiguration.CrossBrokerType => CrossBrokerType.None;

        string IBuildConfiguration.BrokerSettingsUrl => @"https://plist.platform.example/public_settings_mobile_hub_live.json";

        /// <summary>
        /// Blotter paging fetches 5 items per request. BlotterItemsLeftCountToLoadMore is 2, the
        /// count of items left at which more are loaded.
        /// </summary>
        int IBuildConfiguration.BlotterItemsPerRequest => 5;

        int IBuildConfiguration.BlotterItemsLeftCountToLoadMore => 2;

        /// <summary>
        /// Live and demo account creation both use the Embedded browser behavior.
        /// </summary>
        AccountCreationBrowserBehavior IBuildConfiguration.LiveAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.Embedded;

        AccountCreationBrowserBehavior IBuildConfiguration.DemoAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.Embedded;

        string IBuildConfiguration.WebViewSignInUrl => @"";

        string IBuildConfiguration.WebViewSignInFinishUrlSubstring => @"";

        /// <summary>
        /// Web-view sign-in is off. Its start URL and finish substring above are both empty
        /// strings.
        /// </summary>
        bool IBuildConfiguration.IsWebViewSignInEnabled => false;

        /// <summary>
        /// The tutorial is off, and both of its timers are 0.
        /// </summary>
        bool IBuildConfiguration.ShowTutorial => false;

        int IBuildConfiguration.TutorialInitialTimer => 0;

        int IBuildConfiguration.TutorialCommonTimer => 0;

        /// <summary>
        /// Shared access and the visibility of shared-with-me accounts are both false.
        /// </summary>
        bool IBuildConfiguration.IsSharedAccessEnabled => false;

        bool IBuildConfiguration.IsSharedWithMeAccountsAreVisible => false;

        /// <summary>
        /// Broker OAuth is off. Its two URL values are empty, and its timeout below is 0 seconds.
        /// </summary>
        bool IBuildConfiguration.IsBrokerOAuthEnabled => false;

        string IBuildConfiguration.OAuthSignInFinishUrlSubstring => @"";

        string IBuildConfiguration.OAuthSignInInitialUrl => @"";

        int IBuildConfiguration.BrokerOAuthTimeoutInSeconds => 0;
    }
}
