namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// The settings section of type <typeparamref name="TSection"/> for the account creation screens.
    /// </summary>
    public interface ICreateAccountGuiSettings<TSection>
    {
    }
}
