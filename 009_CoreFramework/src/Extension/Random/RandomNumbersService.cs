using Core.Container.Attributes;

namespace Core.Framework.Extension.Random
{
    [Export(InstanceKind.Singleton, typeof(IRandomNumbersService))]
    public sealed class RandomNumbersService : IRandomNumbersService
    {
        public int GetNumberInclusive(int min, int max)
        {
            return (int)global::System.Random.Shared.NextInt64(min, (long)max + 1);
        }
    }
}
