namespace Common.Domain.Trading
{
    /// <summary>
    /// Tells whether the app may trade at this moment.
    /// </summary>
    public interface ITradingPreconditionService
    {
        TradingPrecondition CheckPrecondition();
    }
}
