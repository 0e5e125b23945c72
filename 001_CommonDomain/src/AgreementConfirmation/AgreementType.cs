namespace Common.Domain.AgreementConfirmation
{
    /// <summary>
    /// An agreement the user may have to confirm.
    /// </summary>
    public enum AgreementType
    {
        Eula
    }
}
