namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// The period over which a strategy's or a follower's return on investment is shown, from the
    /// shortest to the whole history (<see cref="Max"/>).
    /// </summary>
    public enum StrategyRoiPeriod
    {
        OneDay,
        OneWeek,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear,
        Max
    }
}
