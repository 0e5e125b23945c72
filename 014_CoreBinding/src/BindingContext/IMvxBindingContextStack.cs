namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The binding contexts that are inflating views, as the platform's binding setup registers it
    /// for its context type. The app's views are handed their binding context, so nothing here
    /// tracks which one is inflating.
    /// </summary>
    public interface IMvxBindingContextStack<TContext>
    {
    }
}
