namespace Common.Domain.User
{
    /// <summary>
    /// The user logged in to the identity server.
    /// </summary>
    public interface IUser
    {
        long UserId { get; }

        string Email { get; }
    }
}
