using Core.GuiSettings;

namespace Mobile.miriNex
{
    /// <summary>
    /// The screen settings this build ships with: none beyond the defaults.
    /// </summary>
    public sealed class GUISettingsBuildConfiguration : IGUISettingsBuildConfiguration
    {
    }
}
