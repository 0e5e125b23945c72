/*
 * Registers this assembly's services with a container builder: troubleshooting state providers,
 * GUI settings, position modification actions, subscription factories and the verification
 * profile. Every registration is a single instance except SubscriptionFactory<>, which gets one
 * instance per lifetime scope.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.Connection.Troubleshooting;
using Common.Domain.Copy;
using Common.Domain.Copy.Roi;
using Common.Domain.GuiSettings;
using Common.Domain.Notification;
using Common.Domain.Quotes;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Modification;
using Core.Container.Aliases;
using Core.Container.AutomaticFactories;
using Core.Container.Build;
using Core.Container.Factories.AutomaticFactories;
using Core.Container.Modules;

namespace Common.Domain
{
    /// <summary>
    /// Holds no state; all of its work happens inside RegisterServices.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        #region Implementation of IAssemblyModule

        /// <summary>
        /// Registers the services the assembly provides into the given container builder.
        /// </summary>
        /// <param name="builder">The container builder provided.</param>
        public void RegisterServices(IContainerBuilder builder)
        {
            // AsSelf makes the provider resolvable by its own class as well as through
            // ITroubleshootingServiceStateProvider, a service that three providers in this method
            // share.
            builder.RegisterSingleInstance<TimeInfoTroubleshootingProvider, ITroubleshootingServiceStateProvider>().AsSelf();

            // Open generic registration, so each closed IGuiSettings<T> is served by
            // GuiSettings<T>.
            builder.RegisterSingleInstanceGeneric(typeof(GuiSettings<>), LeftContainerOwns.Instance).As(typeof(IGuiSettings<>));
            // The five position modification actions below are all registered under the same
            // IModifyAction service, in this order.
            builder.RegisterSingleInstance<NoneModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<CloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<PartialCloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<IncreaseSizeModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<ReverseDirectionModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<CIdConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            builder.RegisterSingleInstance<ServerConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            // Unlike the singletons around it, SubscriptionFactory<T> is created once per lifetime
            // scope for each closed ISubscriptionFactory<T>.
            builder.RegisterInstancePerLifetimeScopeGeneric(typeof(SubscriptionFactory<>), LeftContainerOwns.Instance).As(typeof(ISubscriptionFactory<>));

            // Same open generic pattern as GuiSettings<>, applied to the account creation
            // settings.
            builder.RegisterSingleInstanceGeneric(typeof(CreateAccountGuiSettings<>), LeftContainerOwns.Instance).As(typeof(ICreateAccountGuiSettings<>));

            // The signed-in user's verification profile, one for the app; the server's side fills it.
            builder.RegisterSingleInstance<KycProfile, IKycProfile>().AsSelf();
        }

        #endregion
    }
}
