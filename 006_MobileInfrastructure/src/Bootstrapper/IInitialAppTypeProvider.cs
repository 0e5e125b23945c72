namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// The app of the app switcher that opens first.
    /// </summary>
    public interface IInitialAppTypeProvider
    {
    }
}
