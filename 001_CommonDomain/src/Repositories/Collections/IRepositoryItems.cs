using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// The items of a repository, read-only to its users.
    /// </summary>
    public interface IRepositoryItems<out T> : IEnumerable<T>
    {
    }
}
