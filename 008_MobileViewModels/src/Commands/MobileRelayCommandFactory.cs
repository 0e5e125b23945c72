/*
 * Hands out a new relay command on each call, passing the action, its can-execute check and the
 * UI-thread flag through unchanged.
 */
using System;
using Core.Container.Attributes;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Singleton, typeof(IMobileRelayCommandFactory))]
    public sealed class MobileRelayCommandFactory : IMobileRelayCommandFactory
    {
        public IMobileCommand Create(Action action, Func<bool> canExecute, bool canProcessOnUiThread)
        {
            return new MobileRelayCommand(action, canExecute, canProcessOnUiThread);
        }
    }
}
