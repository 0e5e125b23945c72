using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A collection that its owner changes on the UI thread only, so that views may follow its
    /// CollectionChanged without marshalling.
    /// </summary>
    public class UIThreadCollection<T> : ObservableCollection<T>, IUIThreadCollection<T>
    {
    }
}
