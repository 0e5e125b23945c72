namespace Mobile.Infrastructure.AgreementConfirm
{
    /// <summary>
    /// Shows the EULA to confirm when the server asks for it.
    /// </summary>
    public interface IEulaConfirmationService
    {
    }
}
