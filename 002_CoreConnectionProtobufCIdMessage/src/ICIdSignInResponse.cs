namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The answer of each sign-in (password, token, new account, Google, Facebook): the signed-in
    /// user's profile and the tokens of the sign-in.
    /// </summary>
    public interface ICIdSignInResponse
    {
        ProtoCHCtidProfile Profile { get; set; }

        string AuthToken { get; set; }

        string ReconnectToken { get; set; }
    }

    public sealed partial class ProtoCHAuthCtidRes : ICIdSignInResponse
    {
    }

    public sealed partial class ProtoCHCtidTokenAuthRes : ICIdSignInResponse
    {
    }

    public sealed partial class ProtoCHCreateCtidRes : ICIdSignInResponse
    {
    }

    public sealed partial class ProtoCHAuthCtidGoogleRes : ICIdSignInResponse
    {
    }

    public sealed partial class ProtoCHAuthCtidFacebookRes : ICIdSignInResponse
    {
    }
}
