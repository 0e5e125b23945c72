namespace Common.Domain.Application.Configuration
{
    /// <summary>
    /// Where the account creation page opens.
    /// </summary>
    public enum AccountCreationBrowserBehavior
    {
        Embedded
    }
}
