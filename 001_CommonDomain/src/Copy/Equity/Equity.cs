namespace Common.Domain.Copy.Equity
{
    /// <summary>
    /// One point of an account's equity history: its equity and balance, and the lowest and
    /// highest equity over the point's period.
    /// </summary>
    public sealed record Equity(double EquityValue, double Balance, double MinEquity, double MaxEquity);
}
