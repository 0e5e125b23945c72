namespace Core.Framework.Extension.Chart
{
    /// <summary>
    /// A straight scale from a range of values onto a chart's height, the larger values higher up.
    /// A range without width puts every value on the middle row.
    /// </summary>
    public sealed class LinearYTransformation : IYTransformation
    {
        #region Fields

        private readonly double _min;
        private readonly double _max;
        private readonly int _height;

        #endregion

        #region Constructors

        public LinearYTransformation(double min, double max, int height)
        {
            _min = min;
            _max = max;
            _height = height;
        }

        #endregion

        #region Public Methods

        public float GetY(double value)
        {
            if (_max <= _min)
            {
                return _height / 2f;
            }

            return (float)(_height - (value - _min) / (_max - _min) * _height);
        }

        #endregion
    }
}
