// Stand-in for the servers behind the proxy hub: their state, held in memory and seeded from
// servers.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Core.Connection.Protobuf.Server.Common;

namespace Servers
{
    /// <summary>
    /// Everything the servers know. Read and changed under its own lock, since each link is served
    /// on its own task.
    /// </summary>
    public sealed class ServerState
    {
        public List<User> Users { get; set; } = new List<User>();

        /// <summary>
        /// The sign-in tokens issued, each with the e-mail of its user.
        /// </summary>
        public Dictionary<string, string> Tokens { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The two-letter code of the country that the geo-IP lookup gives this machine's address.
        /// </summary>
        public string MachineCountry { get; set; }

        #region Copy trading

        public List<StrategyProvider> StrategyProviders { get; set; } = new List<StrategyProvider>();

        /// <summary>
        /// The users' favourites, copy accounts and investments.
        /// </summary>
        public List<Copier> Copiers { get; set; } = new List<Copier>();

        #endregion

        public static ServerState Load(string path)
        {
            return JsonSerializer.Deserialize<ServerState>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, Converters = { new JsonStringEnumConverter() } });
        }

        public User FindUser(string emailOrMiriNexId)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Email, emailOrMiriNexId, StringComparison.OrdinalIgnoreCase) || u.MiriNexId.ToString() == emailOrMiriNexId);
        }

        #region Trading

        public List<TradingAssetClass> AssetClasses { get; set; } = new List<TradingAssetClass>();

        public List<string> Assets { get; set; } = new List<string>();

        /// <summary>
        /// The symbols that every account trades, each with its current quote.
        /// </summary>
        public List<TradingSymbol> Symbols { get; set; } = new List<TradingSymbol>();

        /// <summary>
        /// The trader accounts, by the logins that the users' linked accounts name.
        /// </summary>
        public List<Trader> Traders { get; set; } = new List<Trader>();

        #endregion
    }

    public sealed class User
    {
        public string Email { get; set; }

        public long MiriNexId { get; set; }

        public string Password { get; set; }

        public string Name { get; set; }

        public string Country { get; set; }

        public string KycStatus { get; set; }

        public bool EmailConfirmed { get; set; }

        public List<long> TraderLogins { get; set; } = new List<long>();

        public List<string> PendingAgreements { get; set; } = new List<string>();

        public KycData Kyc { get; set; } = new KycData();

        /// <summary>
        /// The settings sections of the app's screens for this user, by section name.
        /// </summary>
        public Dictionary<string, JsonElement> GuiSettings { get; set; } = new Dictionary<string, JsonElement>();

        public List<PriceAlert> PriceAlerts { get; set; } = new List<PriceAlert>();
    }

    /// <summary>
    /// A user's price alert on a symbol's bid or ask; it fires once.
    /// </summary>
    public sealed class PriceAlert
    {
        public long Id { get; set; }

        public string SymbolName { get; set; }

        /// <summary>
        /// Bid or Ask.
        /// </summary>
        public string Side { get; set; }

        public double Price { get; set; }

        public bool Triggered { get; set; }
    }

    /// <summary>
    /// The user's verification (KYC) details; the country and status are the user's own.
    /// </summary>
    public sealed class KycData
    {
        public string FirstName { get; set; }

        public string Surname { get; set; }

        public string StreetAddress { get; set; }

        public string City { get; set; }

        public string Zip { get; set; }

        public string Phone { get; set; }

        public long RegionId { get; set; }
    }

    #region Trading

    public sealed class TradingAssetClass
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool TradeInLots { get; set; }
    }

    public sealed class TradingSymbol
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int Digits { get; set; }

        public int AssetClassId { get; set; }

        public string BaseAsset { get; set; }

        public string QuoteAsset { get; set; }

        public double MinVolume { get; set; }

        public double StepVolume { get; set; }

        /// <summary>
        /// Charged on each fill, in its asset.
        /// </summary>
        public double MinCommission { get; set; }

        public string MinCommissionAsset { get; set; }

        /// <summary>
        /// The current bid; the ask is the bid plus the spread.
        /// </summary>
        public double Bid { get; set; }

        public double Spread { get; set; }

        public double Ask => Bid + Spread;

        /// <summary>
        /// The analysts' signals on the symbol; null when it has none.
        /// </summary>
        public TradingCentralTarget TradingCentralTarget { get; set; }

        public BbspTarget BbspTarget { get; set; }
    }

    public sealed class TradingCentralTarget
    {
        public ProtoTargetTerm Term { get; set; }

        public bool IsRising { get; set; }

        public double TargetPrice { get; set; }

        public double StopPrice { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public DateTime Time { get; set; }

        public double HoursAgo
        {
            set => Time = DateTime.UtcNow.AddHours(-value);
        }
    }

    public sealed class BbspTarget
    {
        public string ChartType { get; set; }

        /// <summary>
        /// Null for a neutral signal.
        /// </summary>
        public bool? IsRising { get; set; }

        public double ResistPrice { get; set; }

        public double SupportPrice { get; set; }

        public string Details { get; set; }

        public DateTime Time { get; set; }

        public double HoursAgo
        {
            set => Time = DateTime.UtcNow.AddHours(-value);
        }
    }

    public sealed class Trader
    {
        public long Login { get; set; }

        public long GroupId { get; set; }

        public bool FakeSpreadBetting { get; set; }

        public string DepositAsset { get; set; }

        public double Balance { get; set; }

        public double TotalBonus { get; set; }

        public double ActiveBonus { get; set; }

        public double ConvertedBonus { get; set; }

        public List<string> Watchlist { get; set; } = new List<string>();

        public List<TradingOrder> Orders { get; set; } = new List<TradingOrder>();

        public List<TradingDeal> Deals { get; set; } = new List<TradingDeal>();

        /// <summary>
        /// One net position per symbol.
        /// </summary>
        public List<TradingPosition> Positions { get; set; } = new List<TradingPosition>();
    }

    public sealed class TradingOrder
    {
        public long Id { get; set; }

        public string Symbol { get; set; }

        public ProtoTradeSide Side { get; set; }

        public ProtoOrderType Type { get; set; }

        public double Volume { get; set; }

        public double Price { get; set; }
    }

    public sealed class TradingDeal
    {
        public long Id { get; set; }

        public long PositionId { get; set; }

        public string Symbol { get; set; }

        public ProtoTradeSide Side { get; set; }

        public double Volume { get; set; }

        public double Price { get; set; }

        public ProtoPositionImpact Impact { get; set; }

        public DateTime Time { get; set; }

        /// <summary>
        /// The data file dates its deals back from the start, so that they stay in the recent history.
        /// </summary>
        public double HoursAgo
        {
            set => Time = DateTime.UtcNow.AddHours(-value);
        }
    }

    public sealed class TradingPosition
    {
        public long Id { get; set; }

        public string Symbol { get; set; }

        /// <summary>
        /// Negative for a sell position.
        /// </summary>
        public double Volume { get; set; }

        public double Price { get; set; }

        public double? StopLoss { get; set; }

        public double? TakeProfit { get; set; }
    }

    #endregion
}
