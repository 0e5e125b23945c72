/*
 * Exposes the current theme and its chart colours, and reads both from the injected providers on
 * every get instead of storing them. When the theme provider raises Changed, it announces a change
 * to both properties so that bindings read them again.
 */
using Common.Domain.Application.Themes;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Follows the application's theme and gives the chart's colours for it.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMainThreadChartColorsViewModel))]
    public sealed class MainThreadChartColorsViewModel : ViewModel, IMainThreadChartColorsViewModel
    {
        #region Fields

        private readonly IColorConfigurationProvider _colorConfigurationProvider;
        private readonly IApplicationThemeForMainThreadProvider _themeProvider;

        #endregion

        #region Constructors

        public MainThreadChartColorsViewModel(IApplicationThemeForMainThreadProvider themeProvider, IColorConfigurationProvider colorConfigurationProvider)
        {
            _themeProvider = themeProvider;
            _colorConfigurationProvider = colorConfigurationProvider;
            _themeProvider.Changed += OnThemeChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Asks the provider on each read, so the result always matches the current Theme.
        /// </summary>
        public IChartColorConfiguration Configuration => _colorConfigurationProvider.GetConfiguration(Theme);

        public Theme Theme => _themeProvider.Theme;

        #endregion

        private void OnThemeChanged()
        {
            // Theme is announced before Configuration, and the configuration is derived from it.
            RaisePropertyChanged(nameof(Theme));
            RaisePropertyChanged(nameof(Configuration));
        }
    }
}
