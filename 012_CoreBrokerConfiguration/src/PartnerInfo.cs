namespace Core.BrokerConfiguration
{
    /// <summary>
    /// The partner a build is made for, with the places its links redirect to.
    /// </summary>
    public sealed class PartnerInfo : IPartnerInfo
    {
        public PartnerInfo(string partnerId, RedirectDestination[] redirectDestinations)
        {
        }
    }
}
