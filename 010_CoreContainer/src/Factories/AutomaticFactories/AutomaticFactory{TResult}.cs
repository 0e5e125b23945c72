using System;

namespace Core.Container.Factories.AutomaticFactories
{
    /// <summary>
    /// The automatic <see cref="IFactory{TResult}"/>: each call asks the container for a new
    /// <typeparamref name="TResult"/>.
    /// </summary>
    /// <typeparam name="TResult">The service created.</typeparam>
    internal sealed class AutomaticFactory<TResult> : IFactory<TResult>
    {
        #region Fields

        private readonly Func<TResult> _create;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticFactory{TResult}"/> class.
        /// </summary>
        /// <param name="create">The container's delegate that builds a <typeparamref name="TResult"/>.</param>
        public AutomaticFactory(Func<TResult> create)
        {
            _create = create;
        }

        #endregion

        #region Implementation of IFactory<TResult>

        /// <inheritdoc />
        public TResult Create()
        {
            return _create();
        }

        #endregion
    }
}
