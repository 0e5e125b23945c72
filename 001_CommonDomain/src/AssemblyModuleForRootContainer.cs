using Common.Domain.Application.Configuration;
using Common.Domain.Time;
using Core.Container.Build;
using Core.Container.Modules;
using Core.GuiSettings;
using Mobile.miriNex;

namespace Common.Domain
{
    /// <summary>
    /// These services belong in the root container, so they are shared by every child scope.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        #region Implementation of IAssemblyModule
        
        /// <summary>
        /// Registers the services the assembly provides into the given container builder.
        /// </summary>
        /// <param name="builder">The container builder provided.</param>
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ShortVersionStrategy, IShortVersionStrategy>();
            builder.RegisterSingleInstance<LocalTimeService, ILocalTimeService>();
            // A fixed, pre-built instance is registered instead of a type, so the container never
            // constructs it.
            builder.RegisterInstance<GUISettingsBuildConfiguration>(new GUISettingsBuildConfiguration()).As<IGUISettingsBuildConfiguration>();
        }

        #endregion
    }
}
