/*
 * Declares the generic binding context stack with no members of its own.
 */
namespace Core.Binding.BindingContext
{
    public class MvxBindingContextStack<TContext> : IMvxBindingContextStack<TContext>
    {
    }
}
