namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A control whose enabled state a binding sets.
    /// </summary>
    public interface IEnableControl
    {
        bool Enabled { get; set; }
    }
}
