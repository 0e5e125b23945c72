/*
 * Generic settings class for one section type, declaring no members of its own.
 */
namespace Common.Domain.GuiSettings
{
    public sealed class CreateAccountGuiSettings<TSection> : ICreateAccountGuiSettings<TSection>
    {
    }
}
