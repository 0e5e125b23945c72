// Stand-in for the copy-trading server behind the proxy hub: the strategies and their equity
// history, each user's favourites, copy accounts and investments, and the ROI series computed from
// the equity, answered from the servers' state.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Connection.Protobuf;
using Common.Domain.Copy.Roi;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Google.Protobuf;
using Mobile.ViewModels.Extensions;

namespace Servers
{
    /// <summary>
    /// Each request of a signed-in link is answered from the state and the request, under the
    /// state's lock. A strategy's equity history holds one value a day, the last one now.
    /// </summary>
    public sealed class CopyServer : IHubService
    {
        #region Fields

        private readonly ServerState _state;

        #endregion

        #region Construction

        public CopyServer(ServerState state)
        {
            _state = state;
        }

        #endregion

        #region IHubService

        public IProtobufTypesMapModule Map { get; } = new CopyMessagesMapModule();

        public void Handle(HubLink link, IMessage message, string clientMsgId)
        {
            IMessage answer;
            lock (_state)
            {
                answer = link.User == null
                    ? new ProtoErrorRes { ErrorCode = "CH_NOT_AUTHENTICATED", Description = "Please sign in first." }
                    : Answer(_state.Copiers.FirstOrDefault(c => c.MiriNexId == link.User.MiriNexId) ?? new Copier { MiriNexId = link.User.MiriNexId }, message);
            }

            link.Send(answer, clientMsgId);
        }

        #endregion

        #region Methods

        private IMessage Answer(Copier copier, IMessage message)
        {
            var now = DateTime.UtcNow;
            switch (message)
            {
                case ProtoCopyStrategyProvidersReq request:
                    var list = new ProtoCopyStrategyProvidersRes();
                    list.StrategyProvider.AddRange(_state.StrategyProviders
                        .Where(s => request.FavoritesOnly ? copier.Favorites.Contains(s.Id) : !s.IsDeleted && s.Name.Contains(request.SearchText, StringComparison.OrdinalIgnoreCase))
                        .Skip(request.Skip).Take(request.FavoritesOnly ? int.MaxValue : request.Count)
                        .Select(s => ToProto(s, copier, now)));
                    return list;
                case ProtoCopySetFavoriteReq request:
                    if (!_state.Copiers.Contains(copier))
                    {
                        _state.Copiers.Add(copier);
                    }

                    copier.Favorites.Remove(request.StrategyProviderId);
                    if (request.IsFavorite)
                    {
                        copier.Favorites.Add(request.StrategyProviderId);
                    }

                    return new ProtoCopySetFavoriteRes();
                case ProtoCopyAccountsReq:
                    var accounts = new ProtoCopyAccountsRes();
                    accounts.ParentAccount.AddRange(copier.ParentAccounts.Select(a => new ProtoCopyParentAccount
                    {
                        TraderLogin = a.TraderLogin, IsLive = a.IsLive, BrokerTitle = a.BrokerTitle, Balance = a.Balance, DepositCurrency = a.DepositCurrency, MoneyDigits = a.MoneyDigits
                    }));
                    accounts.Investment.AddRange(copier.Investments.Select(i => new ProtoCopyInvestment
                    {
                        ParentTraderLogin = i.ParentTraderLogin, CopyTradingAccountLogin = i.CopyTradingAccountLogin, Status = Enum.Parse<ProtoCopyFollowerStatus>(i.Status, true),
                        IsCollateralOver = i.IsCollateralOver, StartCopyingTimestamp = Timestamp(now.AddDays(-i.StartedDaysAgo))
                    }));
                    return accounts;
                case ProtoCopyRoiReq request:
                    var investment = copier.Investments.FirstOrDefault(i => i.CopyTradingAccountLogin == request.CopyTradingAccountLogin);
                    var strategyProvider = _state.StrategyProviders.FirstOrDefault(s => s.Id == (investment?.StrategyProviderId ?? request.StrategyProviderId));
                    if (strategyProvider == null || (request.CopyTradingAccountLogin != 0 && investment == null))
                    {
                        return new ProtoErrorRes { ErrorCode = "CH_ENTITY_NOT_FOUND", Description = "There is no such strategy or investment." };
                    }

                    var to = request.ToTimestamp == 0 ? now : DateTimeOffset.FromUnixTimeMilliseconds(request.ToTimestamp).UtcDateTime;
                    var from = investment == null ? DateTime.MinValue : to.AddDays(-investment.StartedDaysAgo);
                    var roi = new ProtoCopyRoiRes();
                    roi.Roi.AddRange(Roi(strategyProvider, (StrategyRoiPeriod)request.Period, from, to).Select(p => new ProtoCopyRoi { Timestamp = Timestamp(p.Time), RoiInPercent = p.Percent }));
                    return roi;
                default:
                    return new ProtoErrorRes { ErrorCode = "UNSUPPORTED_MESSAGE", Description = $"{message.Descriptor.Name} is not served." };
            }
        }

        private static ProtoCopyStrategyProvider ToProto(StrategyProvider strategyProvider, Copier copier, DateTime now)
        {
            var proto = new ProtoCopyStrategyProvider
            {
                Id = strategyProvider.Id,
                Name = strategyProvider.Name,
                IsDeleted = strategyProvider.IsDeleted,
                IsFavorite = copier.Favorites.Contains(strategyProvider.Id),
                CreationTimestamp = Timestamp(now.AddDays(1 - strategyProvider.Equity.Count))
            };
            proto.PeriodTwroi.AddRange(Enum.GetValues<StrategyRoiPeriod>().Select(period => new ProtoCopyPeriodRoi
            {
                Period = (ProtoCopyRoiPeriod)period,
                Roi = Roi(strategyProvider, period, DateTime.MinValue, now).Last().Percent / 100
            }));
            return proto;
        }

        /// <summary>
        /// The return of each day's equity over the equity at the period's start (or at
        /// <paramref name="from"/>, when later), in percent: the start's own point is 0.
        /// </summary>
        private static IEnumerable<(DateTime Time, double Percent)> Roi(StrategyProvider strategyProvider, StrategyRoiPeriod period, DateTime from, DateTime to)
        {
            var points = strategyProvider.Equity.Select((equity, day) => (Time: to.AddDays(day + 1 - strategyProvider.Equity.Count), Equity: equity)).ToList();
            var start = period == StrategyRoiPeriod.Max ? from : new[] { from, to - period.ToTimeSpan() }.Max();
            var first = Math.Max(0, points.FindLastIndex(p => p.Time <= start));
            return points.Skip(first).Select(p => (p.Time, (p.Equity / points[first].Equity - 1) * 100));
        }

        private static long Timestamp(DateTime utcTime)
        {
            return new DateTimeOffset(utcTime, TimeSpan.Zero).ToUnixTimeMilliseconds();
        }

        #endregion
    }

    /// <summary>
    /// A strategy that followers copy; its equity history holds one value a day, the last one now.
    /// </summary>
    public sealed class StrategyProvider
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsDeleted { get; set; }

        public List<double> Equity { get; set; } = new List<double>();
    }

    /// <summary>
    /// A user as the copy-trading server knows it, by miriNex ID.
    /// </summary>
    public sealed class Copier
    {
        public long MiriNexId { get; set; }

        public List<long> Favorites { get; set; } = new List<long>();

        public List<CopyParentAccount> ParentAccounts { get; set; } = new List<CopyParentAccount>();

        public List<CopyInvestment> Investments { get; set; } = new List<CopyInvestment>();
    }

    /// <summary>
    /// A trader account that funds copies.
    /// </summary>
    public sealed class CopyParentAccount
    {
        public long TraderLogin { get; set; }

        public bool IsLive { get; set; }

        public string BrokerTitle { get; set; }

        public double Balance { get; set; }

        public string DepositCurrency { get; set; }

        public int MoneyDigits { get; set; }
    }

    /// <summary>
    /// A copy-trading account opened from a parent account to copy a strategy, since some days.
    /// </summary>
    public sealed class CopyInvestment
    {
        public long ParentTraderLogin { get; set; }

        public long CopyTradingAccountLogin { get; set; }

        public long StrategyProviderId { get; set; }

        public string Status { get; set; }

        public bool IsCollateralOver { get; set; }

        public int StartedDaysAgo { get; set; }
    }
}
