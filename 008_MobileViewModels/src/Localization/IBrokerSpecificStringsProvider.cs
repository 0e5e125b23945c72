namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Texts whose wording may differ from broker to broker.
    /// </summary>
    public interface IBrokerSpecificStringsProvider
    {
        /// <summary>
        /// The label of the gross profit and loss on the balance line.
        /// </summary>
        string BalanceLine_GrossPnL { get; }

        /// <summary>
        /// The unit of a price distance, as a field's label.
        /// </summary>
        string PipsInPlural { get; }
    }
}
