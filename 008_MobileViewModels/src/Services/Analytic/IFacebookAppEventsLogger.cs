using System;
using System.Collections.Generic;
using Common.Domain.CId;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Sends the app's analytic events to the social network's SDK.
    /// </summary>
    public interface IFacebookAppEventsLogger : IDisposable
    {
        void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod);

        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
