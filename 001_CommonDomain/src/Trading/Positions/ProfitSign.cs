namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// The sign of a profit; Zero for none.
    /// </summary>
    public enum ProfitSign
    {
        Zero,
        Positive,
        Negative
    }
}
