/*
 * Connects a view to its view model's bindings once a data context exists. Construction, or a
 * later data-context change, calls Prebind, which returns a BindMode. Delayed hands Bind to the
 * view action scheduler at low priority; any other mode binds at once. Bind builds a binding set,
 * lets the view create its bindings, awaits the view model's initialization and only then applies
 * the set. Dispose cancels pending work, stops data-context notifications and clears the bindings;
 * InvalidateBindings clears them and binds again.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Performance;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure;
using Mobile.ViewModels;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.Infrastructure.Views
{
  public class BindingBehavior<TView, TViewModel> : IBindingBehavior
    where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindingBehavior<TView, TViewModel>));

    private readonly IBindingSetFactory _bindingSetFactory;
    private readonly PrivateCancellationToken _cancellationToken;
    private readonly IViewActionScheduler _viewActionScheduler;
    /// <summary>
    /// Set at the start of Bind. After that, data-context changes no longer bind again; only
    /// InvalidateBindings does.
    /// </summary>
    private bool _bindInvoked;
    /// <summary>
    /// Holds the enum default until Prebind returns. Once it is Delayed, Prebind is not called
    /// again.
    /// </summary>
    private BindMode _bindMode;
    private bool _isDisposed;

    private TView? _view;

    public BindingBehavior(IViewActionScheduler viewActionScheduler, IBindingSetFactory bindingSetFactory, TView view)
    {
      _viewActionScheduler = viewActionScheduler;
      _bindingSetFactory = bindingSetFactory;
      _view = view;

      _view.BindingContext.DataContextChanged += BindingContextOnDataContextChanged;
      _cancellationToken = new PrivateCancellationToken();

      // Without a data context, binding waits for the DataContextChanged subscription made above.
      if(_view.DataContext == null)
        return;

      TryToSetInitialValuesAndBind();
    }

    private void TryToSetInitialValuesAndBind()
    {
      if(_bindInvoked)
        return;

      TryToSetInitialValues();

      // The token lets Dispose drop a scheduled bind. BindIfNeeded also rechecks disposal in case
      // the action still runs.
      if(_bindMode == BindMode.Delayed)
        _viewActionScheduler.InvokeOrSchedule(BindIfNeeded, InflatePriority.Low, _cancellationToken.PublicToken);
      else
        Bind();      
    }

    private void BindIfNeeded()
    {
      if(!_isDisposed)
        Bind();
    }

    /// <summary>
    /// async void: callers do not wait for it, and the exception rethrown after logging reaches no
    /// caller's task.
    /// </summary>
    private async void Bind()
    {
      if(_isDisposed)
        return;
      _bindInvoked = true;      
      var bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);

      using(SystemTrace.Measure(() => $"{_view.GetType().Name}.CreateBindings"))
        _view.CreateBindings(bindingSet);

      using(SystemTrace.Measure(() => $"{_view.GetType().Name}.AwaitInitialization"))
        await _view.DataContext.AwaitInitializationIfNeededAsync(_cancellationToken.PublicToken);

      // Dispose can run while initialization is awaited, which nulls _view, so the method stops
      // here before applying.
      if(_isDisposed)
        return;

      try
      {
        using(SystemTrace.Measure(() => $"{_view.GetType().Name}.Apply"))
          bindingSet.Apply();
      }
      catch
      {
        _logger.Info("Exception happened during applying of bindings in " + _view.GetType().FullName);
        throw;
      }
    }

    private void BindingContextOnDataContextChanged(object sender, EventArgs e)
    {
        using(SystemTrace.Measure(() => $"{GetType().Name} BindingContextOnDataContextChanged"))
          TryToSetInitialValuesAndBind();      
    }

    private void TryToSetInitialValues()
    {
      if(_view.DataContext == null)
        return;
      // Prevents a second Prebind once binding has started or a delayed bind is already scheduled.
      if(_bindInvoked || (_bindMode == BindMode.Delayed))
        return;

      _bindMode = _view.Prebind(_view.DataContext);
    }

    public void Dispose()
    {
      if(_isDisposed)
        return;

      _isDisposed = true;
      
      if(_view != null)
      {
        _view.BindingContext.DataContextChanged -= BindingContextOnDataContextChanged; 

        // Cancels both a scheduled delayed bind and the initialization wait inside Bind.
        _cancellationToken.Cancel();
        _view.BindingContext.StopRaisingDataContextChanged();
        _view.BindingContext.ClearAllBindings();
        _view = null;
      }      
    }

    public void InvalidateBindings()
    {
      if(_isDisposed)
        return;

      if(_view != null)
      {
        _view.BindingContext.ClearAllBindings();
        // Bind ignores _bindInvoked, so this rebinds even after an earlier bind has run.
        Bind();
      }     
    }
  }
}
