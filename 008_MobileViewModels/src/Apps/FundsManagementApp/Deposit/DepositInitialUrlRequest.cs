/*
 * Plain request object of settable values for a deposit initial URL. The constructor only sets
 * Theme, and every other property keeps its type default until assigned.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public class DepositInitialUrlRequest
    {
        public DepositInitialUrlRequest()
        {
            // Theme reads "light" unless a caller overwrites it.
            Theme = "light";
        }

        public string Device { get; set; }

        public string CountryAlpha2Code { get; set; }

        public string CurrencyCode { get; set; }

        public long? Account { get; set; }

        public long? UserId { get; set; }

        public long? GroupId { get; set; }

        public string Email { get; set; }

        public string Language { get; set; }

        public string Theme { get; set; }
        
        public string BrokerName { get; set; }

        public decimal? Amount { get; set; }

        public Status? KYCStatus { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string ZipCode { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Not nullable, unlike Account, UserId and GroupId, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        public long JurisdictionId { get; set; }
    }
}
