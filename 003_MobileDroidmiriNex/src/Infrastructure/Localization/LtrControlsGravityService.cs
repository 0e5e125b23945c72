using Android.Views;
using Core.Container.Attributes;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    /// <summary>
    /// A left-to-right control starts at the left, also in a right-to-left language, where
    /// Start would mean the right.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILtrControlsGravityService))]
    public sealed class LtrControlsGravityService : ILtrControlsGravityService
    {
        public GravityFlags GravityStart => GravityFlags.Left;

        public GravityFlags GravityEnd => GravityFlags.Right;
    }
}
