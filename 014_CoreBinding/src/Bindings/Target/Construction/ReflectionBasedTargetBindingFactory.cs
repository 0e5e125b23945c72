using System.Reflection;

namespace Core.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Binds a public property of the target, or else a public event of it to a command.
    /// </summary>
    public class ReflectionBasedTargetBindingFactory : IReflectionBasedTargetBindingFactory
    {
        public virtual IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            // The most derived declaration wins, so a property hidden with 'new' is not ambiguous.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty(targetName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return new MvxPropertyInfoTargetBinding(target, property);
                }
            }

            var targetEvent = target.GetType().GetEvent(targetName);
            return targetEvent == null ? null : new MvxEventNameTargetBinding(target, targetEvent);
        }
    }
}
