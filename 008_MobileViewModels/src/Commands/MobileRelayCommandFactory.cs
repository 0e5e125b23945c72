using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Singleton, typeof(IMobileRelayCommandFactory))]
    public sealed class MobileRelayCommandFactory : IMobileRelayCommandFactory
    {
        public IMobileCommand Create(Action execute, Func<bool> canExecute, bool checkCanExecuteOnExecute)
        {
            return new MobileRelayCommand(execute, canExecute, checkCanExecuteOnExecute);
        }
    }
}
