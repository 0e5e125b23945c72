namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// How a form section's title looks.
    /// </summary>
    public enum TitleStyle
    {
        Default,
        OverlayEditorScreenLabel
    }
}
