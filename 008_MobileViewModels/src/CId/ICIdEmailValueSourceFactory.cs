/*
 * Creates a new per-dependency string value source for an email.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.CId
{
    public interface ICIdEmailValueSourceFactory
    {
        IValueSourcePerDependency<string> Create();
    }
}
