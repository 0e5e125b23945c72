namespace Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts
{
    /// <summary>
    /// A margin level, in percent, at which a margin call alert is sent, with a hint that names
    /// the level (e.g. the stop out), if any.
    /// </summary>
    public sealed class MarginLevel
    {
        public MarginLevel(int percent, string hint)
        {
            Percent = percent;
            Hint = hint;
        }

        public int Percent { get; }

        public string Hint { get; }
    }
}
