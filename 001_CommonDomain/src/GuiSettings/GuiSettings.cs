namespace Common.Domain.GuiSettings
{
    public sealed class GuiSettings<TSection> : IGuiSettings<TSection>
    {
    }
}
