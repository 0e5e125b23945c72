/*
 * A menu command that opens the web URL from the build configuration through the browser service.
 * It can always run, and both overloads behave the same; the parameter is ignored. It holds no
 * subscriptions, so Dispose has nothing to release.
 */
using System;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex
{
    /// <summary>
    /// The broker's web platform, as the build names it; it can always run.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IOpenMyElronexCommand))]
    public sealed class OpenMyElronexCommand : IOpenMyElronexCommand
    {
        #region Fields

        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;

        #endregion

        #region Construction

        public OpenMyElronexCommand(IBuildConfiguration buildConfiguration, IBrowserService browserService)
        {
            _buildConfiguration = buildConfiguration;
            _browserService = browserService;
        }

        #endregion

        #region Implementation of IOpenMyElronexCommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute()
        {
            return true;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute()
        {
            // The URL is read from the configuration on every run rather than stored at
            // construction.
            _browserService.OpenUrl(_buildConfiguration.MiriNexWebUrl);
        }

        public void Execute(object parameter)
        {
            Execute();
        }

        /// <summary>
        /// CanExecute never changes, so this only notifies listeners when a caller asks for it.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
