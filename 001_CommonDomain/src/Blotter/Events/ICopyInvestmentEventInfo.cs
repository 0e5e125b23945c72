namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// The details of an event of a copy investment.
    /// </summary>
    public interface ICopyInvestmentEventInfo
    {
    }
}
