using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Registers the app's classes that are made through automatic factories with arguments the
    /// container cannot give, so they carry no export.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterInstancePerDependency<FixNoItemsTextViewOnKeyboardShownBehaviour, FixNoItemsTextViewOnKeyboardShownBehaviour>();
        }
    }
}
