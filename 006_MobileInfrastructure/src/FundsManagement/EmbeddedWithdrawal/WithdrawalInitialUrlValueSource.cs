/*
 * Produces the start URL for the embedded withdrawal page from the configured withdrawal URL plus
 * query parameters about the logged-in user, trading account, KYC profile, language and theme. It
 * follows the same pattern as the deposit URL source: CalculateValue reads providers at call time,
 * helpers substitute empty strings for unavailable values, and IUrlLinkWithParametersBuilder
 * assembles the link. Unlike the deposit URL, it sends no amount or broker name, takes
 * jurisdiction from the KYC region id and sends a fixed device value.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Connection;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Localization;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Common.Domain.Application.Themes;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Chart.Colors;
using Common.Domain.Account;

namespace Mobile.Infrastructure.FundsManagement.EmbeddedWithdrawal
{
    [Export(InstanceKind.MultiInstancesPerContainer, typeof(IWithdrawalInitialUrlValueSource))]
    public class WithdrawalInitialUrlValueSource : ValueSourcePerDependency<string>, IWithdrawalInitialUrlValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IKycProfile _kycProfile;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IThemeProvider _themeProvider;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUrlLinkWithParametersBuilder _urlLinkWithParametersBuilder;

        public WithdrawalInitialUrlValueSource(IBuildConfiguration buildConfiguration, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            ICurrentCultureService currentCultureService, IDepositAssetProvider depositAssetProvider, IKycProfile kycProfile,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IThemeProvider themeProvider, ITradingAccountInfo tradingAccountInfo,
            IUrlLinkWithParametersBuilder urlLinkWithParametersBuilder) : base(Core.Framework.Extension.Threading.ThreadKind.Main)
        {
            (_buildConfiguration, _cIdMainConnectionStatusProvider, _currentCultureService, _depositAssetProvider, _kycProfile) =
                (buildConfiguration, cIdMainConnectionStatusProvider, currentCultureService, depositAssetProvider, kycProfile);
            (_serverConnectionStatusProvider, _themeProvider, _tradingAccountInfo, _urlLinkWithParametersBuilder) =
                (serverConnectionStatusProvider, themeProvider, tradingAccountInfo, urlLinkWithParametersBuilder);
        }

        /// <summary>
        /// When no withdrawal URL is configured, the method returns an empty string without reading
        /// any provider.
        /// </summary>
        protected override string CalculateValue()
        {
            string url = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration.WithdrawalInitialUrl;
            if (url.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // All keys are always present. Fields taken straight from the KYC profile are passed
            // as the profile returns them.
            var queryParameters = new Dictionary<string, string>
            {
                ["userId"] = GetUserId(),
                ["email"] = GetEmail(),
                ["account"] = GetCurrentTraderLogin(),
                ["currency"] = GetCurrentCurrency(),
                ["groupId"] = _tradingAccountInfo.GroupId.ToString(),
                ["kycStatus"] = GetKycStatus(),
                ["firstName"] = _kycProfile.FirstName,
                ["lastName"] = _kycProfile.Surname,
                ["country"] = GetCurrentCountry(),
                ["address"] = _kycProfile.StreetAddress,
                ["city"] = _kycProfile.City,
                ["zipCode"] = _kycProfile.Zip,
                ["phoneNumber"] = _kycProfile.Phone,
                ["jurisdiction"] = _kycProfile.RegionId.ToString(),
                ["device"] = "mobile",
                ["language"] = _currentCultureService.GetCurrentCultureName(),
                ["theme"] = GetTheme(),
            };

            return _urlLinkWithParametersBuilder.Build(url.NotNull(), queryParameters);
        }

        private string GetUserId()
        {
            // The user id and the email below need the identity connection to be ready and to have
            // a logged-in user; otherwise each is an empty string.
            return _cIdMainConnectionStatusProvider.IsReady && _cIdMainConnectionStatusProvider.LoggedInUser != null
                ? _cIdMainConnectionStatusProvider.LoggedInUser.UserId.ToString()
                : string.Empty;
        }

        private string GetEmail()
        {
            return _cIdMainConnectionStatusProvider.IsReady && _cIdMainConnectionStatusProvider.LoggedInUser != null
                ? _cIdMainConnectionStatusProvider.LoggedInUser.Email
                : string.Empty;
        }

        private string GetCurrentTraderLogin()
        {
            // The account parameter needs the trading server status to be ready and to have a
            // current trader account; otherwise it is empty.
            return _serverConnectionStatusProvider.IsReady && _serverConnectionStatusProvider.CurrentTraderAccount != null
                ? _serverConnectionStatusProvider.CurrentTraderAccount.TraderLogin.ToString()
                : string.Empty;
        }

        private string GetCurrentCurrency()
        {
            // The currency is the deposit asset's name, or empty until the asset provider reports
            // ready.
            return !_depositAssetProvider.IsReady
                ? string.Empty
                : _depositAssetProvider.DepositAsset.Name;
        }

        private string GetKycStatus()
        {
            // KYC status is sent as the integer value of its protocol enum, so a proto value of 3
            // is sent as "3".
            return ((int)_kycProfile.Status.ToProto()).ToString();
        }

        private string GetCurrentCountry()
        {
            // Country is sent as its Alpha2 code, or empty when the profile has no country.
            return _kycProfile.Country == null
                ? string.Empty
                : _kycProfile.Country.Alpha2;
        }

        private string GetTheme()
        {
            // The theme text comes from the ToUrlParameterString extension on the current theme.
            return _themeProvider.Theme.ToUrlParameterString();
        }
    }
}
