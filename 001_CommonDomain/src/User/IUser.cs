namespace Common.Domain.User
{
    /// <summary>
    /// The user logged in to the identity server.
    /// </summary>
    public interface IUser
    {
        long UserId { get; }

        string Email { get; }

        /// <summary>
        /// The user's name as the profile gives it.
        /// </summary>
        string Name { get; }

        bool IsEmailConfirmed { get; }
    }
}
