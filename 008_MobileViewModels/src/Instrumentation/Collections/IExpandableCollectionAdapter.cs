using System.Collections;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The visible rows of an expandable tree: groups followed by the items of the expanded ones.
    /// </summary>
    public interface IExpandableCollectionAdapter : IEnumerable
    {
    }
}
