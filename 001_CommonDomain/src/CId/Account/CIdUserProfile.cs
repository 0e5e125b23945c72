namespace Common.Domain.CId.Account
{
    /// <summary>
    /// The profile of the user signed in to the identity server.
    /// </summary>
    public class CIdUserProfile
    {
        #region Construction

        public CIdUserProfile(string email)
        {
            Email = email;
        }

        #endregion

        #region Properties

        public string Email { get; }

        #endregion
    }
}
