using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.FundsManagement
{
    /// <summary>
    /// Adds each parameter as name=value, both escaped, after "?", or after "&amp;" when the
    /// address already has a query. A null value is sent empty.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IUrlLinkWithParametersBuilder))]
    public class UrlLinkWithParametersBuilder : IUrlLinkWithParametersBuilder
    {
        public string Build(string url, IReadOnlyDictionary<string, string> queryParameters)
        {
            if (queryParameters.Count == 0)
            {
                return url;
            }

            var query = string.Join("&", queryParameters.Select(parameter =>
                $"{Uri.EscapeDataString(parameter.Key)}={Uri.EscapeDataString(parameter.Value ?? string.Empty)}"));
            return url + (url.Contains('?') ? "&" : "?") + query;
        }
    }
}
