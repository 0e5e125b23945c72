namespace Common.Domain.Application.Configuration
{
    /// <summary>
    /// The pages that the in-app deposit and withdrawal screens start from.
    /// </summary>
    public sealed class EmbeddedDepositWithdrawalConfiguration
    {
        public string DepositInitialUrl { get; set; }

        public string WithdrawalInitialUrl { get; set; }
    }
}
