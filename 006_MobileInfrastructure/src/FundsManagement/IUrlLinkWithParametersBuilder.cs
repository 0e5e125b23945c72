using System.Collections.Generic;

namespace Mobile.Infrastructure.FundsManagement
{
    public interface IUrlLinkWithParametersBuilder
    {
        /// <summary>
        /// The address with the parameters added to its query.
        /// </summary>
        string Build(string url, IReadOnlyDictionary<string, string> queryParameters);
    }
}
