using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// A verification (KYC) profile: the one the user has edited, to be sent to the identity
    /// server, or, registered as the app's <see cref="IKycProfile"/>, the signed-in user's profile
    /// as the server last gave it, filled by the server's side.
    /// </summary>
    public sealed class KycProfile : IKycProfile
    {
        #region Construction

        /// <summary>
        /// The app's profile is made with none of the values: it is empty until the server's side
        /// fills it.
        /// </summary>
        public KycProfile(string firstName = null, string surname = null, string streetAddress = null, string city = null, string zip = null, string phone = null,
            ICountry country = null, long regionId = 0, Status status = default)
        {
            FirstName = firstName;
            Surname = surname;
            StreetAddress = streetAddress;
            City = city;
            Zip = zip;
            Phone = phone;
            Country = country;
            RegionId = regionId;
            Status = status;
        }

        #endregion

        #region Properties

        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Phone { get; set; }
        public ICountry Country { get; set; }
        public long RegionId { get; set; }
        public Status Status { get; set; }

        #endregion
    }
}
