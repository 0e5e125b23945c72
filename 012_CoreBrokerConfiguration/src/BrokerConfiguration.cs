namespace Core.BrokerConfiguration
{
    /// <summary>
    /// One row of the broker table built into the app.
    /// </summary>
    public sealed class BrokerConfiguration : IBrokerConfiguration
    {
        /// <summary>
        /// Takes a whole row of the table. The app reads only the name and the bottom-menu flag so
        /// far; the other columns are named by their position and not kept.
        /// </summary>
        public BrokerConfiguration(string group, string displayName, string name, bool option4,
            bool isBottomMenuEnabled, bool option6, bool option7, bool option8,
            bool option9, bool option10, bool option11, bool option12,
            bool option13, bool option14, bool option15, bool option16,
            bool option17, bool option18, bool option19, string parentBrokerName,
            string settingsListUrl, bool option22, bool option23, bool option24,
            string text25, int number26, bool option27, string websiteUrl,
            bool option29)
        {
            Name = name;
            IsBottomMenuEnabled = isBottomMenuEnabled;
        }

        #region Properties

        public string Name { get; }

        public bool IsBottomMenuEnabled { get; }

        #endregion
    }
}
