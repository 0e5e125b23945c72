namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The jurisdiction the user's broker serves the user under.
    /// </summary>
    public class JurisdictionSection
    {
        public long Id { get; set; }
    }
}
