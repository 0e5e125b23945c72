/*
 * The latest coordinate is stored in a callback object, and the same object receives the map once
 * it is ready. Whichever arrives second, the value or the map, moves the camera.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Core.Binding.Bindings.Target;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Moves the map's camera to the coordinate, once the map is ready; null leaves it where it is.
    /// </summary>
    public class GoogleMapBinding : MvxTargetBinding<MapView, MapCoordinate>
    {
        /// <summary>
        /// Both paths share this object: SetValueImpl writes the coordinate, and OnMapReady
        /// supplies the map.
        /// </summary>
        private readonly MapReadyCallback _callback = new MapReadyCallback();

        public GoogleMapBinding(MapView target)
            : base(target)
        {
            // The map arrives later through the callback, so a value set before then is only
            // stored until the map is ready.
            target.GetMapAsync(_callback);
        }

        protected override void SetValueImpl(MapView target, MapCoordinate value)
        {
            _callback.Coordinate = value;
            _callback.MoveCamera();
        }

        /// <summary>
        /// It extends Java.Lang.Object so that Android can call it through the Java callback
        /// interface.
        /// </summary>
        private sealed class MapReadyCallback : Java.Lang.Object, IOnMapReadyCallback
        {
            private GoogleMap _map;

            public MapCoordinate Coordinate { get; set; }

            public void OnMapReady(GoogleMap googleMap)
            {
                _map = googleMap;
                MoveCamera();
            }

            public void MoveCamera()
            {
                // Nothing moves while either the map or the coordinate is missing. The next call
                // from either side tries again.
                if (_map != null && Coordinate != null)
                {
                    _map.MoveCamera(CameraUpdateFactory.NewLatLng(new LatLng(Coordinate.Latitude, Coordinate.Longitude)));
                }
            }
        }
    }
}
