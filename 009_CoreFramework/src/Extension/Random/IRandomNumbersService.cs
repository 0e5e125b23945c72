namespace Core.Framework.Extension.Random
{
    public interface IRandomNumbersService
    {
        /// <summary>
        /// A random number from <paramref name="min"/> to <paramref name="max"/>, both included.
        /// </summary>
        int GetNumberInclusive(int min, int max);
    }
}
