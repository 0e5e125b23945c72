using System;
using System.Threading.Tasks;

namespace Common.Domain.Persistence
{
    /// <summary>
    /// Saves the app's mementos, each kept once under its type.
    /// </summary>
    public interface IPersistenceService
    {
        Task SaveMementoByTypeAsync(Type mementoType);
    }
}
