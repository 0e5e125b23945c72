namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates the channel a deal came through. The deal translators take it; nothing in the
    /// build asks anything of it yet.
    /// </summary>
    public interface IProtoAdditionalChannelTranslator
    {
    }
}
