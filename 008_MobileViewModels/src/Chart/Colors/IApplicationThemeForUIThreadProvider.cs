using System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// UI-thread counterpart, without the text form.
    /// </summary>
    public interface IApplicationThemeForUIThreadProvider
    {
        Common.Domain.Application.Themes.Theme Theme { get; }

        event Action Changed;
    }
}
