/*
 * Exposes read-only build and deployment settings. These cover version strings, network ports and
 * timeouts, analytics and sign-in switches, tutorial timers, blotter paging and broker-specific
 * links and flags. Every member is a getter, so consumers can only read values and the
 * implementation decides where they come from. It extends IShowDevelopmentFeatures, so an
 * implementation must also supply whatever that interface declares.
 */
using Core.BrokerConfiguration;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
	public interface IBuildConfiguration : IShowDevelopmentFeatures
	{
		string Version { get; }
		string RevisionNumber { get; }
		string ProductName { get; }
		string OriginalImmutableSimplifiedName { get; }
		string OriginalBrokerName { get; }

		bool IsLocalBuild { get; }
		
		string CBraltarUrl { get; }
		string CBraltarTroubleshootingUrl { get; }

		int MemoryLogMaxMessages { get; }

		int ServerWebSocketPort { get; }

		int CIdWebSocketPort { get; }
		/// <summary>
		/// Both timeouts are whole-second integers, and this interface puts no range on them.
		/// </summary>
		int SocketConnectTimeoutInSeconds { get; }
		int SslStreamAuthenticateTimeoutInSeconds { get; }

		string MiriNexIdName { get; }
		
		string SegmentToken { get; }
		bool SendPersonalDataToAnalytics { get; }
		bool SendAnonymousSegmentEvents { get; }

		bool ShowTutorial { get; }
		int TutorialInitialTimer { get; }
		int TutorialCommonTimer { get; }

		IPartnerInfo PartnerInfo { get; }

		bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; }
		string TwoComponentVersion { get; }
		
		bool IsGoogleAuthEnabled { get; }
		bool IsFacebookAuthEnabled { get; }
		
		string AppsFlyerKey { get; }
		string GATrackId { get; }
		
		string AppCenterSecretKey { get; }
		string DeeplinkHost { get; }
		string ApplicationId { get; }
		string MarketUrl { get; }

		string MiriNexWebUrl { get; }
		
		bool IsApplicationVersionConsistencyCheckEnabled { get; }
		
		bool IsKycScoringEnable { get; }
		bool IsAreaChartSelectedByDefault { get; }
		string ShareTermsLink { get; }
		
		/// <summary>
		/// Nullable, so readers must handle a build that has no attribution system set.
		/// </summary>
		AttributionSystem? AttributionSystem { get; }

		bool AgreementNeedConfirm { get; }
		
		bool MaintenanceModeEnabled { get; }

		bool IsBbspEnabled { get; }
		
		bool SendFacebookAnalytics { get; }
		bool SendFirebaseAnalytics { get; }
		
		bool DisableSignOutButton { get; }

		int MaxPositionsAndOrdersPerChart { get; }
		bool ShowPromptReview { get; }
		int PromptReviewProfit { get; }

		EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; }
		
		string MaintenanceUrl { get; }
		
		string BranchApiKey { get; }
		
		bool IsAbTestingEnabled { get; }

		string CustomLinkScheme { get; }
		bool IsElronexBroker { get; }
		Elronex.IElronexBrokerInfo ElronexBrokerInfo { get; }

		string SSOUrl { get; }
		
		CrossBrokerType CrossBrokerType { get; }
		string BrokerSettingsUrl { get; }
		
		/// <summary>
		/// These two paging values are independent integers, and nothing here enforces how they
		/// relate.
		/// </summary>
		int BlotterItemsPerRequest { get; }
		int BlotterItemsLeftCountToLoadMore { get; }
		
		bool CustomSolsatoAuthScreen { get; }
		
		/// <summary>
		/// Nullable, so an unset proxy count stays distinct from an explicit zero.
		/// </summary>
		int? NewBpaProxyCount { get; }
		string NewBpaProxyListUrl { get; }
		string NewBpaConnectionsTestUrl { get; }
		
		bool IsSharedAccessEnabled { get; }
		bool IsSharedWithMeAccountsAreVisible { get; }
		
		string WebViewSignInUrl { get; }
		string WebViewSignInFinishUrlSubstring { get; }
		bool IsWebViewSignInEnabled { get; }
		
		bool IsBrokerOAuthEnabled { get; }
		/// <summary>
		/// This is a substring rather than a full URL, unlike OAuthSignInInitialUrl below it.
		/// </summary>
		string OAuthSignInFinishUrlSubstring { get; }
		string OAuthSignInInitialUrl { get; }
		int BrokerOAuthTimeoutInSeconds { get; }

		/// <summary>
		/// Live and demo account creation each get their own behavior value, so the two can differ.
		/// </summary>
		AccountCreationBrowserBehavior LiveAccountCreationBrowserBehavior { get; }
		AccountCreationBrowserBehavior DemoAccountCreationBrowserBehavior { get; }
	}
}
