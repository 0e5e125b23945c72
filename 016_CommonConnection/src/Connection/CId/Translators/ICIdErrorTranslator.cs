using Common.Domain.Connection;

namespace Common.Connection.Connection.CId.Translators
{
    /// <summary>
    /// Tells the error responses of the CId server from the others.
    /// </summary>
    public interface ICIdErrorTranslator
    {
        /// <summary>
        /// Gives the error that the response reports; false for a response that is no error.
        /// </summary>
        bool TryTranslate(object response, out Error error);
    }
}
