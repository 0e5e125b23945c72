namespace Core.Container
{
    /// <summary>
    /// Creates a new <typeparamref name="TResult"/> on each call. The container supplies it for any
    /// registered <typeparamref name="TResult"/>, so a consumer can create instances when it needs them.
    /// </summary>
    /// <typeparam name="TResult">The service created.</typeparam>
    public interface IFactory<TResult>
    {
        /// <summary>
        /// Creates a new instance of the service.
        /// </summary>
        /// <returns>The instance created by the container.</returns>
        TResult Create();
    }
}
