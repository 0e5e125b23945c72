using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// The items of a repository, read-only to its users, who hear when items come and go.
    /// </summary>
    public interface IRepositoryItems<T> : IEnumerable<T>
    {
        event Action<IEnumerable<T>> ItemsAdded;

        event Action<IEnumerable<T>> ItemsRemoved;
    }
}
