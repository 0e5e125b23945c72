namespace Core.GuiSettings
{
    /// <summary>
    /// The screen settings a build ships with.
    /// </summary>
    public interface IGUISettingsBuildConfiguration
    {
    }
}
