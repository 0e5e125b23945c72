using System;

namespace Common.Domain.Application
{
    /// <summary>
    /// The build constants that only the Android app has, beside the shared
    /// <see cref="Configuration.IBuildConfiguration"/>.
    /// </summary>
    public interface IDroidBuildConfiguration
    {
        /// <summary>
        /// How often the open connections send a keep-alive.
        /// </summary>
        TimeSpan DefaultKeepAlivePeriod { get; }

        /// <summary>
        /// How long the app may stay in the background before its activity is stopped.
        /// </summary>
        TimeSpan BackgroundActivityTimeout { get; }

        bool IsSilentStartEnabled { get; }

        /// <summary>
        /// The theme of the custom sign-in screen; used only while
        /// <see cref="Configuration.IBuildConfiguration.CustomSolsatoAuthScreen"/> is true.
        /// </summary>
        string CustomSolsatoAuthScreenThemeName { get; }
    }
}
