namespace Mobile.ViewModels.Controls.Hyperlink
{
    /// <summary>
    /// A link shown in a text: the words shown and the address they open.
    /// </summary>
    public interface IHyperlinkViewModel
    {
        string Text { get; }

        string Url { get; }
    }
}
