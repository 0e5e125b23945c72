namespace Core.Container
{
    /// <summary>
    /// Creates a new <typeparamref name="TResult"/> on each call, passing the argument to its
    /// constructor. The container supplies it for any registered <typeparamref name="TResult"/>.
    /// </summary>
    /// <typeparam name="TArg">The type of the constructor argument, matched by type.</typeparam>
    /// <typeparam name="TResult">The service created.</typeparam>
    public interface IFactory<TArg, TResult>
    {
        /// <summary>
        /// Creates a new instance of the service.
        /// </summary>
        /// <param name="arg">The value for the constructor parameter of type <typeparamref name="TArg"/>.</param>
        /// <returns>The instance created by the container.</returns>
        TResult Create(TArg arg);
    }
}
