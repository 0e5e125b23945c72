namespace Mobile.ViewModels.Instrumentation.Threading
{
    /// <summary>
    /// A view model's property value that is calculated, and kept until it is refreshed.
    /// </summary>
    public interface ICalculatedField<out T>
    {
        T Value { get; }

        /// <summary>
        /// Calculates the value again, and raises the owner's PropertyChanged when it changed.
        /// </summary>
        void Refresh();
    }
}
