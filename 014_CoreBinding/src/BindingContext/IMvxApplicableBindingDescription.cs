using Core.Binding.Bindings;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// A described binding that a set can make.
    /// </summary>
    public interface IMvxApplicableBindingDescription
    {
        IMvxUpdateableBinding CreateBinding();
    }
}
