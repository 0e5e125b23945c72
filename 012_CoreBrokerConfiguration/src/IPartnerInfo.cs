namespace Core.BrokerConfiguration
{
    /// <summary>
    /// The partner a build is made for.
    /// </summary>
    public interface IPartnerInfo
    {
    }
}
