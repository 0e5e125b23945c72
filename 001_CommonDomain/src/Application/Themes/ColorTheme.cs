namespace Common.Domain.Application.Themes
{
    /// <summary>
    /// The colour theme the app is shown in, as analytics report it.
    /// </summary>
    public enum ColorTheme
    {
        Dark
    }
}
