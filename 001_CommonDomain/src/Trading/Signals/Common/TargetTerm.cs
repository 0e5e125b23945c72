namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// How far ahead a trading signal looks.
    /// </summary>
    public enum TargetTerm
    {
        ShortTerm,
        MediumTerm,
        LongTerm
    }
}
