namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    /// <summary>
    /// What a text field of a form holds.
    /// </summary>
    public enum StringPropertyKind
    {
        SingleLine,
        MultiLine,
        Number,
        Numeric,
        Email
    }
}
