using System;

namespace Core.Container.Factories.AutomaticFactories
{
    /// <summary>
    /// The automatic <see cref="IFactory{TArg1,TArg2,TResult}"/>: each call asks the container for a
    /// new <typeparamref name="TResult"/>, passing the arguments to its constructor.
    /// </summary>
    /// <typeparam name="TArg1">The type of the first constructor argument.</typeparam>
    /// <typeparam name="TArg2">The type of the second constructor argument.</typeparam>
    /// <typeparam name="TResult">The service created.</typeparam>
    internal sealed class AutomaticFactory<TArg1, TArg2, TResult> : IFactory<TArg1, TArg2, TResult>
    {
        #region Fields

        private readonly Func<TArg1, TArg2, TResult> _create;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticFactory{TArg1,TArg2,TResult}"/> class.
        /// </summary>
        /// <param name="create">The container's delegate that builds a <typeparamref name="TResult"/>.</param>
        public AutomaticFactory(Func<TArg1, TArg2, TResult> create)
        {
            _create = create;
        }

        #endregion

        #region Implementation of IFactory<TArg1, TArg2, TResult>

        /// <inheritdoc />
        public TResult Create(TArg1 arg1, TArg2 arg2)
        {
            return _create(arg1, arg2);
        }

        #endregion
    }
}
