/*
 * Creates a BindingBehavior for a view, passing on the scheduler and binding set factory it holds
 * so each behavior can defer and build its bindings.
 */
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Views
{
  public class BindingBehaviorFactory: IBindingBehaviorFactory
  {
    private readonly IBindingSetFactory _bindingSetFactory;
    private readonly IViewActionScheduler _viewActionScheduler;

    public BindingBehaviorFactory(IViewActionScheduler viewActionScheduler, IBindingSetFactory bindingSetFactory)
    {
      _viewActionScheduler = viewActionScheduler;
      _bindingSetFactory = bindingSetFactory;
    }

    public IBindingBehavior Create<TView, TViewModel>(TView view)
      where TView : class, IBindable<TViewModel>
    {
      // The behavior subscribes to the view and binds during construction if the view already has
      // a data context.
      return new BindingBehavior<TView, TViewModel>(_viewActionScheduler, _bindingSetFactory, view);
    }
  }
}
