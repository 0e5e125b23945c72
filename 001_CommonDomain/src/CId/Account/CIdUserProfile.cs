using Common.Domain.User;

namespace Common.Domain.CId.Account
{
    /// <summary>
    /// The profile of the user signed in to the identity server.
    /// </summary>
    public class CIdUserProfile : IUser
    {
        #region Construction

        public CIdUserProfile(string email, long userId)
        {
            Email = email;
            UserId = userId;
        }

        #endregion

        #region Properties

        public string Email { get; }

        /// <summary>
        /// The user's miriNex ID.
        /// </summary>
        public long UserId { get; }

        #endregion
    }
}
