/*
 * Declares one callback that receives an exception from a public-settings get request.
 */
using System;

namespace Common.Domain.Application.Configuration
{
	public interface IPublicSettingsGetRequestExceptionHandler
	{
		void Handle(Exception exception);
	}
}
