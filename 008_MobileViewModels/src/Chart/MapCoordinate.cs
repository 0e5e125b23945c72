namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// A point on the map, in degrees.
    /// </summary>
    public sealed class MapCoordinate
    {
        public MapCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
