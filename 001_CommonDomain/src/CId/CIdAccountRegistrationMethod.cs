namespace Common.Domain.CId
{
    /// <summary>
    /// How a CId account was created: the CId server's three account-creation requests.
    /// </summary>
    public enum CIdAccountRegistrationMethod
    {
        Email,
        Google,
        Facebook
    }
}
