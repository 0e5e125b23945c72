using Common.Domain.User;

namespace Common.Domain.CId.Account
{
    /// <summary>
    /// The profile of the user signed in to the identity server.
    /// </summary>
    public class CIdUserProfile : IUser
    {
        #region Construction

        public CIdUserProfile(string email, long userId, string name, bool isEmailConfirmed)
        {
            Email = email;
            UserId = userId;
            Name = name;
            IsEmailConfirmed = isEmailConfirmed;
        }

        #endregion

        #region Properties

        public string Email { get; }

        /// <summary>
        /// The user's miriNex ID.
        /// </summary>
        public long UserId { get; }

        public string Name { get; }

        public bool IsEmailConfirmed { get; }

        #endregion
    }
}
