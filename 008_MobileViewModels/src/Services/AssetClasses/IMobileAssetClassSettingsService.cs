using System;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClasses
{
    /// <summary>
    /// The asset class settings as the settings screen uses them: it may change the modes.
    /// </summary>
    public interface IMobileAssetClassSettingsService
    {
        AssetClass.IAssetClassSettings GetWritableSettings(IAssetClass assetClass);

        event Action Updated;
    }
}
