/*
 * Checks the Android build configuration and related platform services. It covers the singleton
 * build settings read through IBuildConfiguration, the precompiled broker set, the Play Services
 * availability check, and how the public-settings request handler reports exceptions.
 * MainApplication.ProxyPort is shared process state, so the port test changes it only inside a try
 * block and restores it in finally.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Java.Net;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Xunit;

namespace Mobile.Tests.App.Configuration
{
    public class ConfigurationTests
    {
        [Fact]
        public void BuildConfigurationGivesPortsTimeOutsAndFlagsThroughItsInterfaces()
        {
            var droid = DroidBuildConfiguration.Instance;
            var build = (IBuildConfiguration)droid;

            // Instance must return the same object on every read.
            Assert.Same(droid, DroidBuildConfiguration.Instance);
            // The ports are the host's setting, 443 on a device; the test process's own (TestDataFolder) is set back after.
            MainApplication.ProxyPort = 443;
            try
            {
                Assert.Equal((443, 443), (build.ServerWebSocketPort, build.CIdWebSocketPort));
            }
            finally
            {
                // The port is restored even when the assertion fails, so later tests still see the
                // test folder's port.
                MainApplication.ProxyPort = TestDataFolder.ProxyPort;
            }

            Assert.Equal((10, 10), (build.SocketConnectTimeoutInSeconds, build.SslStreamAuthenticateTimeoutInSeconds));
            Assert.Equal((TimeSpan.FromSeconds(15), TimeSpan.FromSeconds(60)), (droid.DefaultKeepAlivePeriod, droid.BackgroundActivityTimeout));
            Assert.True(build.AgreementNeedConfirm && build.MaintenanceModeEnabled && build.IsGoogleAuthEnabled);
            // Every one of these switches must be off in this build.
            Assert.False(build.IsElronexBroker || build.ShowDevelopmentFeatures || build.ShowTestTools || droid.IsSilentStartEnabled);
        }

        [Fact]
        public void PrecompiledBrokerSetIsBuiltOnceAndKeyedByBrokerName()
        {
            IPrecompiledBrokerConfigurationSetProvider provider = new DroidPrecompiledBrokerConfigurationSetProvider();

            // Reading Set twice must return one object, so the set is built on the first read and
            // then kept.
            var set = provider.Set;

            Assert.Same(set, provider.Set);
            Assert.Equal(169, set.Count);
            // Each key equals the Name of the entry it maps to.
            Assert.All(set, entry => Assert.Equal(entry.Key, entry.Value.Name));
            // Two entries differ on the bottom-menu flag, so the flag is read per entry and not
            // shared.
            Assert.True(set["Teldalio"].IsBottomMenuEnabled);
            Assert.False(set["Sales Demo"].IsBottomMenuEnabled);
        }

        [Fact]
        public void GooglePlayServicesAreUnavailableOnADeviceWithoutThem()
        {
            // An Application object exists before the service is created. The test host has no
            // Play Services, so IsAvailable is false.
            _ = new Android.App.Application();

            IGooglePlayServicesAvailabilityService service = new GooglePlayServicesAvailabilityService();

            Assert.False(service.IsAvailable);
        }

        /// <summary>
        /// Records what the handler reports. Error stores a fixed "error" in place of its message,
        /// so the log shows which method ran.
        /// </summary>
        private sealed class RecordingErrorReporter : IErrorReporter
        {
            public List<string> Log { get; } = new List<string>();

            public void Info(string message) => Log.Add(message);

            public void InfoException(Exception exception, string message) => Log.Add(message);

            public void Error(string message) => Log.Add("error");
        }

        [Fact]
        public void PublicSettingsHandlerSkipsJavaNetworkErrorsAndReportsOthers()
        {
            var reporter = new RecordingErrorReporter();
            var handler = new DroidPublicSettingsGetRequestExceptionHandler(reporter);

            handler.Handle(new UnknownHostException("settings.host"));
            handler.Handle(new SocketException("reset"));
            handler.Handle(new InvalidOperationException());

            // The last entry can only come from the third call, so the non-network
            // InvalidOperationException is the only exception that reaches Error. The two Java
            // network exceptions are reported through the Info methods only.
            Assert.Equal(new[] { "Error handled", "Error handled", "Error handled, Please, recheck.", "error" }, reporter.Log);
        }
    }
}
