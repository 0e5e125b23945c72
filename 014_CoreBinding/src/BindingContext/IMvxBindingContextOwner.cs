namespace Core.Binding.BindingContext
{
    /// <summary>
    /// A view that owns a binding context.
    /// </summary>
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }
}
