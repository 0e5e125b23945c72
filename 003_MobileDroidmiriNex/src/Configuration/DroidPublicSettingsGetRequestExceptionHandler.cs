/*
 * Handles failures of the public settings request on Android. CanBeSkipped returns true only for
 * Java's UnknownHostException and SocketException, and false for every other exception.
 */
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Java.Net;
using System;

namespace Mobile.Droid.miriNex.Configuration
{
	public sealed class DroidPublicSettingsGetRequestExceptionHandler : PublicSettingsGetRequestExceptionHandlerBase
	{
		public DroidPublicSettingsGetRequestExceptionHandler(IErrorReporter errorReporter)
			: base(errorReporter)
		{
		}

		protected override Boolean CanBeSkipped(Exception exception)
		{
			return exception is UnknownHostException || exception is SocketException;
		}
	}
}
