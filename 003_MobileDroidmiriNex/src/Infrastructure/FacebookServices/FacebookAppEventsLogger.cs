/*
 * Sends app events to the Facebook SDK's AppEventsLogger and also writes each one to the app log.
 * EnsureSdkInitialized creates the SDK logger from the main activity the first time the SDK
 * reports itself initialized, and the same logger is reused after that. Until then every event is
 * dropped and an error entry is logged instead. SendRegistrationEvent builds the standard
 * completed registration event and passes it through LogEvent.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.App;
using Android.OS;
using Common.Domain.CId;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Analytic;
using Xamarin.Facebook;
using Xamarin.Facebook.AppEvents;
using JetBrains.Annotations;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.FacebookServices
{
    public class FacebookAppEventsLogger : IFacebookAppEventsLogger
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FacebookAppEventsLogger");
        private readonly IMainThreadMainActivityProvider _mainActivityProvider;

        /// <summary>
        /// Null until the SDK is ready, and released in Dispose.
        /// </summary>
        [CanBeNull]
        private AppEventsLogger _appEventsLogger;

        public FacebookAppEventsLogger(IMainThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod)
        {
            if (!EnsureSdkInitialized())
            {
                _logger.Error($"{nameof(SendRegistrationEvent)} error. {nameof(FacebookSdk)} is not initialized");
                return;
            }

            // The enum member name becomes the registration method parameter value.
            var methodString = registrationMethod.ToString();

            LogEvent(AppEventsConstants.EventNameCompletedRegistration,
                new Dictionary<string, string> { { AppEventsConstants.EventParameterRegistrationMethod, methodString } });
        }

        public void LogEvent(string eventName, Dictionary<string, string> data)
        {
            // KeyValuePair formats as [key, value], so a dictionary {a:1, b:2} yields "[a, 1];[b,
            // 2]" in the message.
            var arguments = string.Join(";", data);
            var message = $"Event: {eventName} Parameters: {arguments}";
            
            if (!EnsureSdkInitialized())
            {
                _logger.Error($"{message} log error. {nameof(FacebookSdk)} is not initialized");
                return;
            }

            _logger.Info(message);

            // Reached only after EnsureSdkInitialized returned true, which requires a non-null
            // logger.
            _appEventsLogger.NotNull().LogEvent(eventName, data.ToBundle());
        }

        private bool EnsureSdkInitialized()
        {
            if (_appEventsLogger != null)
                return true;
            
            if (FacebookSdk.IsInitialized)
                _appEventsLogger = AppEventsLogger.NewLogger(_mainActivityProvider.MainActivity);

            // A false result leaves the field null, so the next call checks the SDK again.
            return FacebookSdk.IsInitialized && _appEventsLogger != null;
        }

        public void Dispose()
        {
            _appEventsLogger?.Dispose();
        }
    }
}
