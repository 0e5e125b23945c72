using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.CId.ProfileManagement
{
    /// <summary>
    /// A verification (KYC) profile as the user has edited it, to be sent to the identity server.
    /// </summary>
    public sealed class KycProfile : IKycProfile
    {
        #region Construction

        public KycProfile(string firstName, string surname, string streetAddress, string city, string zip, string phone, ICountry country, long regionId, Status status)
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

        public string FirstName { get; }
        public string Surname { get; }
        public string StreetAddress { get; }
        public string City { get; }
        public string Zip { get; }
        public string Phone { get; }
        public ICountry Country { get; }
        public long RegionId { get; }
        public Status Status { get; }

        #endregion
    }
}
