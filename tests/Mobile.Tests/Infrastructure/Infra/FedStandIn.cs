using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mobile.Tests.Container;

namespace Mobile.Tests.Infrastructure.Infra
{
    /// <summary>
    /// Stands in for what a server or the device feeds: each member answers the value held under
    /// "Interface.Member", or an empty value.
    /// </summary>
    public class FedStandIn : DispatchProxy
    {
        private IDictionary<string, object> _values;

        public static object[] For(IDictionary<string, object> values, params Type[] interfaces)
        {
            return interfaces.Select(type =>
            {
                var standIn = Create(type, typeof(FedStandIn));
                ((FedStandIn)standIn)._values = values;
                return standIn;
            }).ToArray();
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            var key = $"{targetMethod.DeclaringType?.Name}.{targetMethod.Name.Replace("get_", "")}";
            return _values.TryGetValue(key, out var value) ? value : ExportsResolveTests.EmptyStandIn.Create(targetMethod.ReturnType);
        }
    }
}
