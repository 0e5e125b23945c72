using System.ComponentModel;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A view model: views bind to its properties and hear of their changes.
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged
    {
    }
}
