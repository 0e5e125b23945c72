/*
 * Loads the user's copy parent accounts and investments from the copy-trading server each time the
 * base class reports ready, and answers ROI requests for one investment. OnReady asks once for
 * both lists. It builds the parent accounts first, then ties each investment to its parent by
 * trader login, stores both lists and raises Changed. GetRoiAsync builds its request from the
 * investment's copy account login and a server time, and leaves the period and the sending to the
 * base class's GetRoiAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection.Copy;
using Common.Domain.Copy.Accounts;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Roi;
using Common.Domain.Copy.Roi;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Connection.Copy.States;

namespace Mobile.Infrastructure.Server.Copy
{
    /// <summary>
    /// The user's copy accounts and investments, asked from the copy-trading server each time the
    /// copy link signs in, and the ROI of each investment's copying.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyAccountsService), typeof(IFollowerRoiService))]
    public sealed class CopyAccountsService : CopyServerServiceBase, ICopyAccountsService, IFollowerRoiService
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAccountsService));

        #endregion

        #region Construction

        public CopyAccountsService(ICopyConnection connection, ICopyStateMachine stateMachine)
            : base(connection, stateMachine)
        {
            // Subscribing and then checking IsReady also covers a base that is already ready when
            // this object is built.
            Ready += OnReady;
            if (IsReady)
            {
                OnReady();
            }
        }

        #endregion

        #region Implementation of ICopyAccountsService

        public IReadOnlyList<CopyParentAccount> ParentAccounts { get; private set; } = Array.Empty<CopyParentAccount>();

        public IReadOnlyList<CopyInvestment> Investments { get; private set; } = Array.Empty<CopyInvestment>();

        public event Action Changed;

        #endregion

        #region Implementation of IFollowerRoiService

        /// <summary>
        /// The follower must be a CopyInvestment, or the cast throws InvalidCastException.
        /// serverUtcNow becomes a zero-offset DateTimeOffset and then Unix milliseconds. A DateTime
        /// of kind Local makes that constructor throw unless the device's offset is zero.
        /// </summary>
        public Task<Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod period, DateTime serverUtcNow, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCopyRoiReq
            {
                CopyTradingAccountLogin = ((CopyInvestment)follower).CopyTradingAccountLogin,
                ToTimestamp = new DateTimeOffset(serverUtcNow, TimeSpan.Zero).ToUnixTimeMilliseconds()
            };
            return GetRoiAsync(request, period, cancellationToken);
        }

        #endregion

        #region Methods

        private async void OnReady()
        {
            try
            {
                var response = await SendAsync<ProtoCopyAccountsRes>(new ProtoCopyAccountsReq());
                // Balance is converted from the wire's floating value to decimal. MoneyDigits is
                // passed through as is.
                var parentAccounts = response.ParentAccount.Select(account => new CopyParentAccount(account.TraderLogin, account.IsLive, account.BrokerTitle,
                    (decimal)account.Balance, account.DepositCurrency, account.MoneyDigits)).ToList();
                // ParentAccounts is set before Investments is rebuilt, so readers can briefly see
                // new parents with old investments. Changed is raised only after both are set.
                ParentAccounts = parentAccounts;
                // Single throws InvalidOperationException when no parent, or more than one, has
                // the investment's ParentTraderLogin. The catch below then logs the error,
                // Investments stays as it was, Changed is not raised, and ParentAccounts already
                // holds the new list.
                Investments = response.Investment.Select(investment => new CopyInvestment(parentAccounts.Single(account => account.TraderLogin == investment.ParentTraderLogin),
                    investment.CopyTradingAccountLogin)
                {
                    Status = (FollowerStatus)investment.Status,
                    IsCollateralOver = investment.IsCollateralOver,
                    StartCopyingUtcDateTime = DateTimeOffset.FromUnixTimeMilliseconds(investment.StartCopyingTimestamp).UtcDateTime
                }).ToList();
                Changed.Raise();
            }
            catch (InvalidOperationException exception)
            {
                // Only this exception type is caught and logged. Any other exception leaves this
                // async void handler.
                _logger.Error($"The copy accounts were not listed: {exception.Message}");
            }
        }

        #endregion
    }
}
