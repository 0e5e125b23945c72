using System;
using Core.Framework.Extension.Disposables;

namespace Mobile.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Marks sections for the platform's system trace. With no tracer attached, as in this build,
    /// nothing is marked and the section's name is never built.
    /// </summary>
    public static class SystemTrace
    {
        /// <summary>
        /// Begins a section that ends when the returned object is disposed.
        /// </summary>
        public static IDisposable Measure(Func<string> sectionName)
        {
            return EmptyDisposable.Instance;
        }
    }
}
