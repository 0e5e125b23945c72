using Mobile.ViewModels.Chart.Targets.Bbsp;

namespace Mobile.Infrastructure.Chart.Targets.Bbsp
{
    /// <summary>
    /// Puts the platform's style header in front of the target descriptions' HTML.
    /// </summary>
    public abstract class BbspHtmlCodeStylerBase : IBbspHtmlCodeStyler
    {
        protected abstract string StyleHeader { get; }

        public string Style(string htmlCode)
        {
            return StyleHeader + htmlCode;
        }
    }
}
