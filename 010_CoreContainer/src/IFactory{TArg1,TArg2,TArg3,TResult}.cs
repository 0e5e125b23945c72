namespace Core.Container
{
    /// <summary>
    /// Creates a new <typeparamref name="TResult"/> on each call, passing the arguments to its
    /// constructor. The container supplies it for any registered <typeparamref name="TResult"/>.
    /// </summary>
    /// <typeparam name="TArg1">The type of the first constructor argument, matched by type.</typeparam>
    /// <typeparam name="TArg2">The type of the second constructor argument, matched by type.</typeparam>
    /// <typeparam name="TArg3">The type of the third constructor argument, matched by type.</typeparam>
    /// <typeparam name="TResult">The service created.</typeparam>
    /// <remarks>Arguments are matched to constructor parameters by type, so the argument types must differ.</remarks>
    public interface IFactory<TArg1, TArg2, TArg3, TResult>
    {
        /// <summary>
        /// Creates a new instance of the service.
        /// </summary>
        /// <param name="arg1">The value for the constructor parameter of type <typeparamref name="TArg1"/>.</param>
        /// <param name="arg2">The value for the constructor parameter of type <typeparamref name="TArg2"/>.</param>
        /// <param name="arg3">The value for the constructor parameter of type <typeparamref name="TArg3"/>.</param>
        /// <returns>The instance created by the container.</returns>
        TResult Create(TArg1 arg1, TArg2 arg2, TArg3 arg3);
    }
}
