using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands
{
    public interface IMobileRelayCommandFactory
    {
        /// <param name="action">What the command does; it runs only while it can.</param>
        /// <param name="canExecute">Whether it can run now; null when it always can.</param>
        /// <param name="canProcessOnUiThread">Whether the action may run on the UI thread that invokes it.</param>
        IMobileCommand Create(Action action, Func<bool> canExecute, bool canProcessOnUiThread);
    }
}
