/*
 * Exposes the application theme and an event for its changes.
 */
using System;
using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IApplicationThemeForUIThreadProvider
    {
        Theme Theme { get; }

        event Action Changed;
    }
}
