using Common.Domain.Application.Ready;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// The settings section of type <typeparamref name="TSection"/> that shapes the app's screens.
    /// It is ready once the section has been loaded.
    /// </summary>
    public interface IGuiSettings<TSection> : IReadyStatusProvider
    {
        /// <summary>
        /// The loaded section; read it only while ready.
        /// </summary>
        TSection Section { get; }
    }
}
