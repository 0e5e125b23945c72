namespace Core.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Makes the target binding for a member of a target named in a binding's For(...).
    /// </summary>
    public interface IReflectionBasedTargetBindingFactory
    {
        /// <summary>
        /// Null when the target has no such member.
        /// </summary>
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }
}
