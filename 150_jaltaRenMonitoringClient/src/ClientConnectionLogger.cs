using System;
using System.ServiceModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Monitoring.Client
{
  internal class ClientConnectionLogger : ZenvafenSystemMessage
  {
    /// <summary>
    /// The base arguments are the message id, title, description, level and throttling values (3
    /// and one hour). These are passed to ZenvafenSystemMessage unchanged.
    /// </summary>
    private ClientConnectionLogger() : base("SMA0001", "Unable to connect to the service monitoring agent", "This error means that an attempt to connect the service monitoring agent failed.  This probably means the agent is not running.", Level.Warning, 3, TimeSpan.FromHours(1))
    {
    }

    /// <summary>
    /// Endpoint-not-found failures are logged as throttled warnings because the agent may simply
    /// not be running. Any other exception is logged as an error every time.
    /// </summary>
    public static void LogClientException(Type aType, string aMethodName, Exception aException)
    {
      Token aToken = new Token(typeof (ClientConnectionLogger));
      string str = string.Format("{0}.{1}", (object) aType, (object) aMethodName);
      switch (aException)
      {
        // The throttling state comes from the ZenvafenSystemMessage base, so a new instance is made on
        // each call.
        case EndpointNotFoundException _:
          ClientConnectionLogger connectionLogger = new ClientConnectionLogger();
          // While the message is suspended, endpoint-not-found failures are dropped silently
          // rather than logged at a lower level.
          if (!connectionLogger.IsSuspended)
          {
            Logger.Log(Level.Warning, aToken, "Failed to connect to the service monitoring agent during method {0}:  {1}{2}Reason:  {3}-{4}", (object) str, (object) connectionLogger, (object) Environment.NewLine, (object) aException.GetType(), (object) aException.Message);
            break;
          }
          break;
        default:
          Logger.Log(Level.Error, aToken, "Error handling client request in method {0}:  {1}", (object) str, (object) aException);
          break;
      }
    }
  }
}
