using System.Collections.Generic;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// A list that its owner changes on the UI thread only, so that views may follow its
    /// CollectionChanged without marshalling.
    /// </summary>
    public interface IUIThreadCollection<T> : IList<T>, INotifyCollectionChanged
    {
    }
}
