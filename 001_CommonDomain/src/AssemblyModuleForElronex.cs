using Common.Domain.Connection.BPA.Download;
using Common.Domain.Helpers;
using Common.Domain.Utils;
using Core.Container.Aliases;
using Core.Container.AutomaticFactories;
using Core.Container.Build;
using Core.Container.Factories.AutomaticFactories;
using Core.Container.Modules;
using Core.Framework.Interfaces.Services;
using Core.Framework.Services;
using Core.Framework.Services.Abstract;
using Core.Framework.Tasks;

namespace Common.Domain
{
    /// <summary>
    /// Registers nothing at present. It is kept so that this module can still be included for the
    /// Elronex container.
    /// </summary>
    public class AssemblyModuleForElronex : IAssemblyModule
    {
        #region Implementation of IAssemblyModule

        /// <summary>
        /// Registers the services the assembly provides into the given container builder.
        /// </summary>
        /// <param name="builder">The container builder provided.</param>
        public void RegisterServices(IContainerBuilder builder)
        {
        }

        #endregion
    }
}
