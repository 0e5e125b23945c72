namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Whether the soft keyboard is shown, as the device reports it.
    /// </summary>
    public interface ISoftKeyboardIsVisibleValueSource
    {
        bool Value { get; }
    }
}
