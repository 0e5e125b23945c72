namespace Common.Domain.Async
{
    /// <summary>
    /// Base of objects that get ready asynchronously after they are created.
    /// </summary>
    public abstract class AsyncInitializationObject
    {
    }
}
