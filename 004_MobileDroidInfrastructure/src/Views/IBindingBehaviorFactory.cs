namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Creates the binding behaviour of one view.
    /// </summary>
    public interface IBindingBehaviorFactory
    {
        IBindingBehavior Create<TView, TViewModel>(TView view)
            where TView : class, IBindable<TViewModel>;
    }
}
