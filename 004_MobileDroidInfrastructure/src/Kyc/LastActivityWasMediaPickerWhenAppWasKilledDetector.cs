using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Kyc;

namespace Mobile.Droid.Infrastructure.Kyc
{
  /// <summary>
  /// The media picker marks in the settings that it is open, and clears the mark when it returns;
  /// a mark found at start means the system killed the app while it was open.
  /// </summary>
  [Export(InstanceKind.Singleton, typeof(ILastActivityWasMediaPickerWhenAppWasKilledDetector))]
  public sealed class LastActivityWasMediaPickerWhenAppWasKilledDetector : ILastActivityWasMediaPickerWhenAppWasKilledDetector
  {
    public const string MediaPickerOpenKey = "kyc.media.picker.open";

    private readonly IPlatformSpecificSettingsStorage _storage;

    public LastActivityWasMediaPickerWhenAppWasKilledDetector(IPlatformSpecificSettingsStorage storage)
    {
      _storage = storage;
    }

    public bool Value => _storage.GetString(MediaPickerOpenKey) == bool.TrueString;
  }
}
