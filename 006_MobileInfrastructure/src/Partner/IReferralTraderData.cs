namespace Mobile.Infrastructure.Partner
{
    /// <summary>
    /// The referring partner's data, kept by <see cref="IIBParametersStorage"/>.
    /// </summary>
    public interface IReferralTraderData
    {
    }
}
