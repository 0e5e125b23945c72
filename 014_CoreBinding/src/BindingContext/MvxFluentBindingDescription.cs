/*
 * Collects one binding's settings through chained calls and builds the binding only in
 * CreateBinding. Each call stores a field and returns the same instance. Calls may come in any
 * order, and a later call of the same kind replaces the earlier setting. CreateBinding picks a
 * target binding, parses each source lambda into a path, and hands everything to MvxFullBinding.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Source;
using Core.Binding.Bindings.Target;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Combiners;
using Core.Binding.Converters;
using Core.Binding.IoC;
using Core.Framework.Extension.Helpers;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// One binding of a set, described fluently: the target's member (For) or its own target
    /// binding (ForTargetBindingFactory), the source path (To) or two combined paths
    /// (ByCombining), then the mode, converter and fallback.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicableBindingDescription
        where TTarget : class
    {
        #region Fields

        private readonly TTarget _target;
        /// <summary>
        /// Set only by ByCombining; To resets it to null.
        /// </summary>
        private Func<object, object, object> _combine;
        private IValueConverter _converter;
        private object _converterParameter;
        private object _fallback;
        /// <summary>
        /// Kept apart from _fallback so that WithFallback(null) can be told apart from having no
        /// fallback at all.
        /// </summary>
        private bool _hasFallback;
        /// <summary>
        /// Stays at BindingMode's default value unless Mode, OneWay or TwoWay is called.
        /// </summary>
        private BindingMode _mode;
        private LambdaExpression[] _sources;
        private Func<TTarget, IMvxTargetBinding> _targetBindingFactory;
        private string _targetName;

        #endregion

        public MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        #region Public Methods

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _targetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For<TTargetProperty>(Expression<Func<TTarget, TTargetProperty>> targetProperty)
        {
            // The name is read from the lambda, so For(b => b.Text) stores "Text", just as
            // For("Text") would.
            _targetName = PropertyChangedHelper.GetPropertyName(targetProperty);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ForTargetBindingFactory(Func<TTarget, IMvxTargetBinding> targetBindingFactory)
        {
            // When set, this factory is tried before the name given to For.
            _targetBindingFactory = targetBindingFactory;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TSourceProperty>(Expression<Func<TSource, TSourceProperty>> sourceProperty)
        {
            _sources = new LambdaExpression[] { sourceProperty };
            // Clearing the combiner lets To undo an earlier ByCombining; whichever of the two is
            // called last decides the sources.
            _combine = null;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ByCombining<TSourceProperty1, TSourceProperty2, TTargetProperty>(
            ValueCombiner<TSourceProperty1, TSourceProperty2, TTargetProperty> combiner,
            Expression<Func<TSource, TSourceProperty1>> sourceProperty1,
            Expression<Func<TSource, TSourceProperty2>> sourceProperty2)
        {
            _sources = new LambdaExpression[] { sourceProperty1, sourceProperty2 };
            // Only the combiner's Combine method is kept, as a delegate over object values.
            _combine = combiner.Combine;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(BindingMode mode)
        {
            _mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            return Mode(BindingMode.OneWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
        {
            return Mode(BindingMode.TwoWay);
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IValueConverter converter, object converterParameter = null)
        {
            _converter = converter;
            _converterParameter = converterParameter;
            return this;
        }

        /// <summary>
        /// The target's value while the source cannot be read (a parent on its path is null).
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
        {
            _fallback = fallback;
            _hasFallback = true;
            return this;
        }

        public IMvxUpdateableBinding CreateBinding()
        {
            // Checked first, so a missing To or ByCombining is reported even when the target is
            // also missing.
            if (_sources == null)
            {
                throw new InvalidOperationException("The binding of " + _target + " has no source: call To or ByCombining.");
            }

            // The target binding is chosen in this order. First comes the factory from
            // ForTargetBindingFactory. If it is absent or returns null, the reflection-based
            // factory resolved through Mvx is used with the For name. If that also yields null, or
            // no name was given, an exception names the target.
            var targetBinding = _targetBindingFactory?.Invoke(_target)
                ?? (_targetName == null ? null : Mvx.Resolve<IReflectionBasedTargetBindingFactory>().CreateBinding(_target, _targetName))
                ?? throw new InvalidOperationException("No target binding for " + (_targetName ?? "(no For)") + " on " + _target.GetType().FullName);
            // Each lambda becomes an MvxSourcePath here, so an unsupported path such as vm =>
            // vm.GetBid() throws ArgumentException when the binding is created, not when it runs.
            var paths = Array.ConvertAll(_sources, MvxSourcePath.Parse);
            return new MvxFullBinding(targetBinding, paths, _mode, _converter, _converterParameter, _combine, _hasFallback, _fallback);
        }

        #endregion
    }
}
