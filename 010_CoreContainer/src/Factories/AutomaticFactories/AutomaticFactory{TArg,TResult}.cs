using System;

namespace Core.Container.Factories.AutomaticFactories
{
    /// <summary>
    /// The automatic <see cref="IFactory{TArg,TResult}"/>: each call asks the container for a new
    /// <typeparamref name="TResult"/>, passing the argument to its constructor.
    /// </summary>
    /// <typeparam name="TArg">The type of the constructor argument.</typeparam>
    /// <typeparam name="TResult">The service created.</typeparam>
    internal sealed class AutomaticFactory<TArg, TResult> : IFactory<TArg, TResult>
    {
        #region Fields

        private readonly Func<TArg, TResult> _create;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticFactory{TArg,TResult}"/> class.
        /// </summary>
        /// <param name="create">The container's delegate that builds a <typeparamref name="TResult"/>.</param>
        public AutomaticFactory(Func<TArg, TResult> create)
        {
            _create = create;
        }

        #endregion

        #region Implementation of IFactory<TArg, TResult>

        /// <inheritdoc />
        public TResult Create(TArg arg)
        {
            return _create(arg);
        }

        #endregion
    }
}
