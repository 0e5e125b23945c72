using Core.Binding.Bindings.Target.Construction;
using static Core.Binding.IoC.Mvx;

namespace Core.Binding
{
    /// <summary>
    /// Sets up the binding engine's services in the Mvx IoC. A platform subclass registers its
    /// own services in <see cref="Initialize"/> and calls <see cref="DoRegistrations"/> where its
    /// sequence needs it; a later registration replaces an earlier one.
    /// </summary>
    public class BindingInitializer
    {
        /// <summary>
        /// The platform-free engine registers nothing before the platform's services.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Registers the target binding factory that binds a target's members by name.
        /// </summary>
        protected virtual void DoRegistrations()
        {
            RegisterSingleton<IReflectionBasedTargetBindingFactory>(new ReflectionBasedTargetBindingFactory());
        }
    }
}
