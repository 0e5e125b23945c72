using Common.Domain.ValueSources;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// E-mail of the user logged in to the identity server.
    /// </summary>
    public interface ICIdEmailValueSource : IValueSourcePerDependency<string>
    {
    }
}
