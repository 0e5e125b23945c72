namespace Mobile.Droid.Infrastructure.Services
{
    public interface IOneTimeOperationSchedulerFactory
    {
        /// <param name="labelForLogs">Names the scheduler's operations in the performance log.</param>
        IOneTimeOperationScheduler Create(string labelForLogs);
    }
}
