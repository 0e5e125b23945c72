/*
 * Produces the start URL for the embedded deposit page. It takes the configured deposit URL and
 * adds query parameters for the trading account, KYC profile, logged-in user, locale, broker,
 * theme and requested amount. CalculateValue overrides the ValueSourcePerDependency base, which is
 * constructed here with ThreadKind.Main. It reads each provider at call time and hands the
 * parameter dictionary to IUrlLinkWithParametersBuilder. The private helpers return an empty
 * string when a provider is not ready or a value is absent, so those parameters are still sent,
 * just empty.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Connection;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Localization;
using Common.Domain.Parameters;
using Common.Domain.Repositories;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Common.Domain.Application.Themes;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Chart.Colors;
using Common.Domain.Account;

namespace Mobile.Infrastructure.FundsManagement.EmbeddedDeposit
{
    [Export(InstanceKind.MultiInstancesPerContainer, typeof(IDepositsInitialUrlValueSource))]
    public class DepositsInitialUrlValueSource : ValueSourcePerDependency<string>, IDepositsInitialUrlValueSource
    {
        /// <summary>
        /// The requested deposit amount, supplied per instance through the constructor. When it is
        /// null, the amount parameter is sent empty.
        /// </summary>
        private readonly decimal? _amount;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly ICIdGuiSettingsStorage _guiSettingsStorage;
        private readonly IKycProfile _kycProfile;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IThemeProvider _themeProvider;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IUrlLinkWithParametersBuilder _urlLinkWithParametersBuilder;

        public DepositsInitialUrlValueSource(decimal? amount, IBrokerConfigurationRepository brokerConfigurationRepository, IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICurrentCultureService currentCultureService, IDepositAssetProvider depositAssetProvider,
            IDeviceInfoService deviceInfoService, IForegroundApplicationState foregroundApplicationState, ICIdGuiSettingsStorage guiSettingsStorage, IKycProfile kycProfile,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IThemeProvider themeProvider, ITradingAccountInfo tradingAccountInfo,
            IUrlLinkWithParametersBuilder urlLinkWithParametersBuilder) : base(Core.Framework.Extension.Threading.ThreadKind.Main)
        {
            (_amount, _brokerConfigurationRepository, _buildConfiguration, _cIdMainConnectionStatusProvider, _currentCultureService, _depositAssetProvider) =
                (amount, brokerConfigurationRepository, buildConfiguration, cIdMainConnectionStatusProvider, currentCultureService, depositAssetProvider);
            (_deviceInfoService, _foregroundApplicationState, _guiSettingsStorage, _kycProfile, _serverConnectionStatusProvider, _themeProvider, _tradingAccountInfo, _urlLinkWithParametersBuilder) =
                (deviceInfoService, foregroundApplicationState, guiSettingsStorage, kycProfile, serverConnectionStatusProvider, themeProvider, tradingAccountInfo, urlLinkWithParametersBuilder);
        }

        /// <summary>
        /// When no deposit URL is configured, the method returns an empty string before reading any
        /// provider, so none of the readiness checks below run.
        /// </summary>
        protected override string CalculateValue()
        {
            string url = _buildConfiguration.EmbeddedDepositWithdrawalConfiguration.DepositInitialUrl;
            if (url.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // Every key is always present. Values not routed through a helper, such as the KYC
            // name and address fields, are passed exactly as the profile returns them.
            var queryParameters = new Dictionary<string, string>
            {
                ["account"] = GetCurrentTraderLogin(),
                ["currency"] = GetCurrentCurrency(),
                ["kycStatus"] = GetKycStatus(),
                ["groupId"] = _tradingAccountInfo.GroupId.ToString(),
                ["firstName"] = _kycProfile.FirstName,
                ["lastName"] = _kycProfile.Surname,
                ["country"] = GetCurrentCountry(),
                ["address"] = _kycProfile.StreetAddress,
                ["city"] = _kycProfile.City,
                ["zipCode"] = _kycProfile.Zip,
                ["phoneNumber"] = _kycProfile.Phone,
                ["userId"] = GetUserId(),
                ["email"] = GetEmail(),
                ["jurisdiction"] = _guiSettingsStorage.GetSection<JurisdictionSection>().Id.ToString(),
                ["device"] = _deviceInfoService.Platform.ToLower(),
                ["language"] = _currentCultureService.GetCurrentCultureName(),
                ["brokername"] = _brokerConfigurationRepository.CurrentBrokerConfiguration.Name,
                ["amount"] = _amount.ToString(),
                ["theme"] = GetTheme(),
            };

            // Assembling the final link from the base URL and the parameters is left to the
            // builder.
            return _urlLinkWithParametersBuilder.Build(url.NotNull(), queryParameters);
        }

        private string GetCurrentTraderLogin()
        {
            // The account parameter needs both the ready flag and a non-null current trader
            // account; otherwise it is empty.
            return _serverConnectionStatusProvider.IsReady && _serverConnectionStatusProvider.CurrentTraderAccount != null
                ? _serverConnectionStatusProvider.CurrentTraderAccount.TraderLogin.ToString()
                : string.Empty;
        }

        private string GetCurrentCurrency()
        {
            // The currency is the name of the deposit asset. It stays empty until the asset
            // provider reports ready.
            return !_depositAssetProvider.IsReady
                ? string.Empty
                : _depositAssetProvider.DepositAsset.Name;
        }

        private string GetKycStatus()
        {
            // KYC status is sent as the integer value of its protocol enum. For example, a proto
            // value of 2 is sent as "2".
            return ((int)_kycProfile.Status.ToProto()).ToString();
        }

        private string GetCurrentCountry()
        {
            // Country is sent as its Alpha2 code, or as an empty string when the profile has no
            // country.
            return _kycProfile.Country == null
                ? string.Empty
                : _kycProfile.Country.Alpha2;
        }

        private string GetUserId()
        {
            // The user id and the email below share one guard: the identity connection must be
            // ready and must have a logged-in user.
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

        private string GetTheme()
        {
            // The theme text comes from the ToUrlParameterString extension applied to the current
            // theme.
            return _themeProvider.Theme.ToUrlParameterString();
        }
    }
}
