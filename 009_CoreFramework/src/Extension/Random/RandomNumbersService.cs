using Core.Container.Attributes;

namespace Core.Framework.Extension.Random
{
    [Export(InstanceKind.Singleton, typeof(IRandomNumbersService))]
    public sealed class RandomNumbersService : IRandomNumbersService
    {
        public int GetNumberInclusive(int min, int max)
        {
            // The upper bound of NextInt64 is exclusive; as a long it cannot overflow at int.MaxValue.
            return (int)global::System.Random.Shared.NextInt64(min, (long)max + 1);
        }
    }
}
