using Common.Domain.Application.Ready;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// The sections come from the broker's settings on the server, which is not in the build yet,
    /// so these settings stay not ready and <see cref="Section"/> stays unset.
    /// </summary>
    public sealed class GuiSettings<TSection> : ReadyStatusProviderBase, IGuiSettings<TSection>
    {
        public TSection Section { get; }
    }
}
