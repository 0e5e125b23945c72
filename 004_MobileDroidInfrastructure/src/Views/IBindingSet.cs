namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// The bindings a view describes, applied together.
    /// </summary>
    public interface IBindingSet
    {
        void Apply();
    }
}
