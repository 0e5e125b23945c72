/*
 * Reports each sent push token to the analytics service as the device's Android token; the
 * constructor subscribes to the sender's TokenSent event and Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Analytic;
using Mobile.Infrastructure.Analytic.Monitors;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Droid.Infrastructure.Analytic.Monitors
{
    public class DroidAnalyticServiceDeviceTokenSender : IAnalyticServiceDeviceTokenSender, IDisposable
    {
        private readonly IAnalyticService _analyticService;
        private readonly IPushTokenSender _pushTokenSender;

        public DroidAnalyticServiceDeviceTokenSender(IPushTokenSender pushTokenSender, IAnalyticService analyticService)
        {
            _pushTokenSender = pushTokenSender;
            _analyticService = analyticService;

            _pushTokenSender.TokenSent += OnPushTokenSendingCompleted;
        }

        private void OnPushTokenSendingCompleted()
        {
            // Reads LastSentToken at the moment the event fires and identifies with a one-element
            // list under the "$android_devices" key.
            _analyticService.Identify(new Dictionary<string, object>
            {
                {"$android_devices", new List<string> { _pushTokenSender.LastSentToken } }
            });
        }

        public void Dispose()
        {
            _pushTokenSender.TokenSent -= OnPushTokenSendingCompleted;
        }
    }
}
