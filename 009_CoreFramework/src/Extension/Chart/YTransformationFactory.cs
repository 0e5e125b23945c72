namespace Core.Framework.Extension.Chart
{
    public static class YTransformationFactory
    {
        /// <summary>
        /// Maps <paramref name="min"/> to the bottom row, <paramref name="height"/>, and
        /// <paramref name="max"/> to the top row, 0.
        /// </summary>
        public static IYTransformation Create(double min, double max, int height)
        {
            return new LinearYTransformation(min, max, height);
        }
    }
}
