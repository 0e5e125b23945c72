namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates the closing details of a deal. The deal translators take it; nothing in the build
    /// asks anything of it yet.
    /// </summary>
    public interface IClosePositionDetailsTranslator
    {
    }
}
