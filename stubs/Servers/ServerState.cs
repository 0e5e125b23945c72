// Stand-in for the servers behind the proxy hub: their state, held in memory and seeded from
// servers.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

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
            return JsonSerializer.Deserialize<ServerState>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public User FindUser(string emailOrMiriNexId)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Email, emailOrMiriNexId, StringComparison.OrdinalIgnoreCase) || u.MiriNexId.ToString() == emailOrMiriNexId);
        }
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
}
