using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// The user's verification (KYC) profile, as the identity server keeps it.
    /// </summary>
    public interface IKycProfile
    {
        string FirstName { get; }
        string Surname { get; }
        string StreetAddress { get; }
        string City { get; }
        string Zip { get; }
        string Phone { get; }

        /// <summary>
        /// Null when the profile gives no country.
        /// </summary>
        ICountry Country { get; }

        /// <summary>
        /// The regulatory region the user is served in.
        /// </summary>
        long RegionId { get; }

        Status Status { get; }
    }
}
