using System.Collections.Generic;

namespace Common.Domain.Analytic
{
    /// <summary>
    /// The analytics service the app reports to.
    /// </summary>
    public interface IAnalyticService
    {
        /// <summary>
        /// Sets properties of the user or device being tracked.
        /// </summary>
        void Identify(IDictionary<string, object> properties);
    }
}
