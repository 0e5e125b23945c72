using System;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// Keeps the chart settings in their memento and saves it on each change.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartSettingsPersistenceService))]
    public sealed class ChartSettingsPersistenceService : IChartSettingsPersistenceService
    {
        private readonly ChartSettingsMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public ChartSettingsPersistenceService(ChartSettingsMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public event Action OptionsUpdated;

        /// <summary>
        /// Setting the value it already holds neither saves nor raises OptionsUpdated.
        /// </summary>
        public ChartOption Options
        {
            get => _memento.Options;
            set
            {
                if (_memento.Options == value)
                {
                    return;
                }

                _memento.Options = value;
                _persistenceService.SaveMementoByTypeAsync(typeof(ChartSettingsMemento)).IgnoreResult();
                OptionsUpdated.Raise();
            }
        }
    }
}
