/*
 * Construction runs in a set order: binding setup, then root registrations, then a Chart scope in
 * which this object replaces both chart services, then a resumed Activity. Each service method
 * only appends a text line such as close 5 to Calls and returns a completed task. A test can
 * therefore assert what the screen asked for by comparing strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Common.Domain.Application.Configuration;
using Common.Domain.Persistence;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.Tests.Screens.Chart
{
    /// <summary>
    /// The app's exports in a chart scope, with the chart settings saved in memory and the two
    /// server-fed services recording what they are asked; views are inflated in a resumed activity.
    /// </summary>
    internal sealed class ChartScreen : IChartTradingLinesService, IChartPriceAlertsService
    {
        public ChartScreen()
        {
            new DroidBindingInitializer().Initialize();
            var builder = new ContainerBuilder();
            builder.RegisterExports(typeof(ChartSettingsPersistenceService).Assembly);
            builder.RegisterInstance(new ChartSettingsMemento()).As<ChartSettingsMemento>();
            // Persistence comes from a property initializer, so it already exists here even though
            // it is declared below the constructor.
            builder.RegisterInstance(Persistence).As<IPersistenceService>();
            builder.RegisterInstance((IBuildConfiguration)DroidBuildConfiguration.Instance).As<IBuildConfiguration>();
            // The root built here is not kept; Container refers to the scope only.
            Container = builder.Build().BeginLifetimeScope(chart =>
            {
                chart.RegisterExports(typeof(ChartSettingsPersistenceService).Assembly, "Chart");
                // Registered in the scope after the Chart exports, so this object is what the
                // scope resolves for both services.
                chart.RegisterInstance<IChartPriceAlertsService>(this);
                chart.RegisterInstance<IChartTradingLinesService>(this);
            });
            Activity = ScreenHost.Resume(new Activity());
        }

        public TestPersistenceService Persistence { get; } = new TestPersistenceService();

        public IResolver Container { get; }

        public Activity Activity { get; }

        public List<string> Calls { get; } = new List<string>();

        public T Resolve<T>() => Container.Resolve<T>();

        /// <summary>
        /// Returns a completed task, so the async members finish synchronously.
        /// </summary>
        private Task Call(string call)
        {
            Calls.Add(call);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The void members call Call too and drop its task.
        /// </summary>
        public void EditOrder(long orderId) => Call($"edit order {orderId}");

        public Task CancelOrderAsync(long orderId) => Call($"cancel order {orderId}");

        public void EditPosition(long positionId) => Call($"edit position {positionId}");

        public Task DoublePositionAsync(long positionId) => Call($"double {positionId}");

        public Task ReversePositionAsync(long positionId) => Call($"reverse {positionId}");

        public Task ClosePositionAsync(long positionId) => Call($"close {positionId}");

        /// <summary>
        /// Always empty; the two events below are declared but never raised.
        /// </summary>
        public IReadOnlyList<ChartPriceAlert> PriceAlerts { get; } = new ChartPriceAlert[0];

        public event Action PriceAlertsChanged;

        public event Action<ChartPriceAlert> PriceAlertFired;

        public Task CreateAsync(PriceAlertSide side, decimal price) => Call($"create {side} {price}");

        public Task ModifyAsync(ChartPriceAlert priceAlert, decimal price) => Call($"modify {priceAlert.Id} {price}");

        public Task RemoveAsync(ChartPriceAlert priceAlert) => Call($"remove {priceAlert.Id}");
    }
}
