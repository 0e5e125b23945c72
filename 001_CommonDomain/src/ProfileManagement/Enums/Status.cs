namespace Common.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Verification (KYC) status of the user's profile, as the identity server reports it.
    /// </summary>
    public enum Status
    {
    }
}
