using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The visible rows of an expandable tree, replaced all at once by their owner whenever a group
    /// opens or closes.
    /// </summary>
    public class ExpandableCollectionAdapter : UIThreadCollection<object>, IExpandableCollectionAdapter
    {
        public void Reset(IEnumerable<object> rows)
        {
            Items.Clear();
            foreach (var row in rows)
            {
                Items.Add(row);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
