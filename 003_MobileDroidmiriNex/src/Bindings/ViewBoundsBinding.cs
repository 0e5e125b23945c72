/*
 * Reports a view's bounds to the bound view model: once when the model is set, and again each time
 * the view raises BoundsChanged. The event subscription lasts from construction until Dispose.
 */
using System;
using Core.Binding.Bindings.Target;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Tells the bound view model where the view lies, now and each time that changes.
    /// </summary>
    public class ViewBoundsBinding : MvxTargetBinding<IViewWithBounds, IBoundsViewModel>
    {
        /// <summary>
        /// Null until the first value arrives, so bounds changes before then are dropped.
        /// </summary>
        private IBoundsViewModel _viewModel;

        public ViewBoundsBinding(IViewWithBounds target)
            : base(target)
        {
            target.BoundsChanged += OnBoundsChanged;
        }

        protected override void SetValueImpl(IViewWithBounds target, IBoundsViewModel value)
        {
            _viewModel = value;
            // The current bounds are pushed at once; otherwise the model would have nothing until
            // the view next changed.
            OnBoundsChanged(target, EventArgs.Empty);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (Target != null)
            {
                Target.BoundsChanged -= OnBoundsChanged;
            }

            _viewModel = null;
            base.Dispose(isDisposing);
        }

        private void OnBoundsChanged(object sender, EventArgs e)
        {
            if (_viewModel != null && Target != null)
            {
                _viewModel.Bounds = Target.Bounds;
            }
        }
    }
}
