namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    /// <summary>
    /// Styles the HTML of the buy/sell target descriptions for the platform's web view.
    /// </summary>
    public interface IBbspHtmlCodeStyler
    {
        string Style(string htmlCode);
    }
}
