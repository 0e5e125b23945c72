namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// The settings section of type <typeparamref name="TSection"/> that shapes the app's screens.
    /// </summary>
    public interface IGuiSettings<TSection>
    {
    }
}
