/*
 * Resolves app services from TestContainer, with interfaces answered from a dictionary whose keys
 * pair an interface with a member, and checks what they produce. The checks cover the deposit and
 * withdrawal start URLs built from user, account and server data, Fibonacci levels carried from
 * one retracement to the next, and the trading precondition. Profile builds the values, creates
 * three nested objects from that same dictionary and stores them back into it. Container then
 * turns the values into the _fed services, plus a trader account and a theme provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Themes;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Localization;
using Common.Domain.Parameters;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Core.BrokerConfiguration;
using Core.Container;
using Core.GuiSettings.Model;
using Mobile.Infrastructure.Application.States;
using Mobile.Tests.Domain;
using Mobile.Tests.ViewModels.Accounts;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Xunit;

namespace Mobile.Tests.Infrastructure.Infra
{
    public class InfrastructureJobsTests
    {
        /// <summary>
        /// The interfaces FedStandIn.For builds from the values dictionary.
        /// </summary>
        private static readonly Type[] _fed =
        {
            typeof(IBuildConfiguration), typeof(ICIdMainConnectionStatusProvider), typeof(ICurrentCultureService), typeof(IDepositAssetProvider),
            typeof(IDeviceInfoService), typeof(IForegroundApplicationState), typeof(ICIdGuiSettingsStorage), typeof(IKycProfile),
            typeof(IServerConnectionStatusProvider), typeof(IBrokerConfigurationRepository)
        };

        private static Dictionary<string, object> Profile(bool serverIsReady)
        {
            var values = new Dictionary<string, object>
            {
                ["IBuildConfiguration.EmbeddedDepositWithdrawalConfiguration"] = new EmbeddedDepositWithdrawalConfiguration
                {
                    DepositInitialUrl = "https://pay.example/deposit", WithdrawalInitialUrl = "https://pay.example/withdraw?src=app"
                },
                ["IReadyStatusProvider.IsReady"] = serverIsReady,
                ["ICIdMainConnectionStatusProvider.LoggedInUser"] = new TestUser("a+b@mail.example", 42),
                ["ICurrentCultureService.GetCurrentCultureName"] = "en-US",
                ["IDeviceInfoService.Platform"] = "Android",
                ["ICIdGuiSettingsStorage.GetSection"] = new JurisdictionSection { Id = 7 },
                ["IKycProfile.FirstName"] = "Ann",
                ["IKycProfile.StreetAddress"] = "1 Main St",
                ["IKycProfile.RegionId"] = 3L,
                ["IServerConnectionStatusProvider.CurrentTraderAccount"] = new TestAccount { TraderLogin = 1001 },
                ["IAsset.Name"] = "EUR",
                ["IBrokerConfiguration.Name"] = "Broker One",
                ["ICountry.Alpha2"] = "CY"
            };
            // The three objects come back in argument order: index 0 is the asset, 1 the broker
            // configuration and 2 the country.
            var nested = FedStandIn.For(values, typeof(IAsset), typeof(IBrokerConfiguration), typeof(ICountry));
            values["IDepositAssetProvider.DepositAsset"] = nested[0];
            values["IBrokerConfigurationRepository.CurrentBrokerConfiguration"] = nested[1];
            values["IKycProfile.Country"] = nested[2];
            return values;
        }

        /// <summary>
        /// GroupId 5 in the URL comes from this separate account, while the account number 1001
        /// comes from the connection status provider's trader account.
        /// </summary>
        private static IResolver Container(Dictionary<string, object> values) =>
            TestContainer.Build(FedStandIn.For(values, _fed).Append(new TestAccount { GroupId = 5 }).Append(new Mobile.Droid.Infrastructure.Themes.DroidThemeProvider()).ToArray());

        [Fact]
        public void DepositAndWithdrawalUrlsCarryTheUsersAndAccountsData()
        {
            using var container = Container(Profile(serverIsReady: true));

            // Create(250m) supplies the amount, which appears as amount=250. The next test passes
            // null and gets an empty amount.
            var deposit = container.Resolve<IFactory<decimal?, IDepositsInitialUrlValueSource>>().Create(250m).Value;
            var withdrawal = container.Resolve<IWithdrawalInitialUrlValueSource>().Value;

            // Parameters come in a fixed order. Unset KYC fields such as lastName still appear
            // with empty values, spaces become %20, and the plus and at sign in the email are
            // percent-encoded. The base URL has no query, so the first parameter follows a
            // question mark, and jurisdiction=7 matches the GUI settings section Id.
            Assert.Equal("https://pay.example/deposit?account=1001&currency=EUR&kycStatus=0&groupId=5&firstName=Ann&lastName=&country=CY" +
                         "&address=1%20Main%20St&city=&zipCode=&phoneNumber=&userId=42&email=a%2Bb%40mail.example&jurisdiction=7" +
                         "&device=android&language=en-US&brokername=Broker%20One&amount=250&theme=dark", deposit);
            // The withdrawal base URL already has a query, so the app's parameters are appended
            // after an ampersand.
            Assert.StartsWith("https://pay.example/withdraw?src=app&userId=42&email=a%2Bb%40mail.example&account=1001&", withdrawal);
            // Unlike the deposit URL, jurisdiction is 3, which matches the KYC RegionId rather
            // than the section Id 7, and device is mobile rather than the platform name.
            Assert.EndsWith("&jurisdiction=3&device=mobile&language=en-US&theme=dark", withdrawal);
        }

        [Fact]
        public void UrlLeavesOutWhatServersHaveNotGivenYet()
        {
            var values = Profile(serverIsReady: false);
            // Without a country, country= comes out empty.
            values.Remove("IKycProfile.Country");
            using var container = Container(values);

            var deposit = container.Resolve<IFactory<decimal?, IDepositsInitialUrlValueSource>>().Create(null).Value;

            // With the server not ready, account and currency are empty, while KYC values and
            // groupId still show.
            Assert.StartsWith("https://pay.example/deposit?account=&currency=&kycStatus=0&groupId=5&firstName=Ann&lastName=&country=&", deposit);
            Assert.Contains("&userId=&email=&", deposit);
            Assert.Contains("&amount=&", deposit);
        }

        [Fact]
        public void NewRetracementStartsWithTheLevelsLastGivenToAnother()
        {
            using var container = TestContainer.Build(new AllDrawingsMemento(), new TestPersistenceService(), new FibonacciLevelCollectionMemento());
            // Resolved only so the observer exists before any drawing is added; the returned
            // instance is not used.
            container.Resolve<IFibonacciLevelsObserver>();
            var repository = container.Resolve<IMainThreadDrawingRepository>();

            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, false);
            var first = (MainThreadFibonacciRetracement)repository.Items.Single();
            // The first retracement starts with the six default levels.
            Assert.Equal(new[] { 0, 23.6, 38.2, 50, 61.8, 100 }, first.Levels.Select(level => level.Percentage));
            first.SetLevels(new IFibonacciLevel[]
            {
                new FibonacciLevel(new FibonacciLevelMemento { Percentage = 50, IsDisplayed = true }),
                new FibonacciLevel(new FibonacciLevelMemento { Percentage = 161.8 })
            });
            // Added after SetLevels, so it starts with the two levels just given, including the
            // hidden 161.8.
            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, false);

            var second = (IMainThreadFibonacciRetracement)repository.Items.Last();
            Assert.Equal(new[] { (50, true), (161.8, false) }, second.Levels.Select(level => (level.Percentage, level.IsDisplayed)));
            // Changing the second drawing's level leaves the first at 50, so the levels were
            // copied, not shared.
            second.Levels[0].Percentage = 38.2;
            Assert.Equal(50, first.Levels[0].Percentage);
        }

        [Fact]
        public void TradingIsAllowed()
        {
            using var container = TestContainer.Build();

            // Even with no values supplied, the precondition service allows trading.
            Assert.True(container.Resolve<ITradingPreconditionService>().CheckPrecondition().CanTrade);
        }
    }
}
