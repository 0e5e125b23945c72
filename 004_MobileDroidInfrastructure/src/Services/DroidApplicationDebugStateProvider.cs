/*
 * Produces a diagnostic description of the application state. On the main thread it uses the
 * main-thread variant from the base class, and on any other thread the general one. Before
 * ComponentContext is set it returns a fixed message. Exceptions from either variant come back as
 * text instead of propagating.
 */
using System;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Services
{
  public class DroidApplicationDebugStateProvider : ApplicationDebugStateProvider
  {
    public override string GetApplicationState()
    {
      if (ComponentContext == null)
        return "GetApplicationState was invoked before Initialize";

      try
      {
        string result;
        if (MainThreadAssert.IsMainThread())
          result = GetApplicationStateInMainThread(ComponentContext);
        else
          result = GetApplicationStateInternal(ComponentContext);

        return result;
      }
      catch (Exception e)
      {
        return e.ToString();
      }
    }
  }
}
