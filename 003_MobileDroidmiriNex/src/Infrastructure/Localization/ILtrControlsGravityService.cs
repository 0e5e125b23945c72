using Android.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    /// <summary>
    /// Gravities of controls that are always laid out left to right (numbers, prices), whatever
    /// the language's direction.
    /// </summary>
    public interface ILtrControlsGravityService
    {
        GravityFlags GravityStart { get; }

        GravityFlags GravityEnd { get; }
    }
}
