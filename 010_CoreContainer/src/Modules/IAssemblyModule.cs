using Core.Container.Build;

namespace Core.Container.Modules
{
    /// <summary>
    /// Registers the services of one assembly in a container.
    /// </summary>
    public interface IAssemblyModule
    {
        /// <summary>
        /// Registers the services the assembly provides into the given container builder.
        /// </summary>
        /// <param name="builder">The container builder provided.</param>
        void RegisterServices(IContainerBuilder builder);
    }
}
