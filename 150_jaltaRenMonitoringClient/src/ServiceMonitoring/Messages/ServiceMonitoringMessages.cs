/*
 * Data contracts exchanged with the service monitor, all in the ServiceMonitoring namespace.
 * Requests carry a single service name, or a list of names for restarts. Each response type adds
 * nothing beyond Response's Error field.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.ServiceMonitoring.Messages
{
  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class KeepAliveRequest
  {
    [DataMember]
    public string ServiceName { get; set; }
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class UnregisterRequest
  {
    [DataMember]
    public string ServiceName { get; set; }
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class KeepAliveResponse : Response
  {
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class RegisterRequest
  {
    [DataMember]
    public string ServiceName { get; set; }
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class RegisterResponse : Response
  {
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class RestartServicesRequest
  {
    /// <summary>
    /// This constructor leaves ServiceNames null.
    /// </summary>
    public RestartServicesRequest()
    {
    }

    /// <summary>
    /// A single name is wrapped in a one-item list and passed to the sequence constructor.
    /// </summary>
    public RestartServicesRequest(string aServiceName)
      : this((IEnumerable<string>) new List<string>()
      {
        aServiceName
      })
    {
    }

    public RestartServicesRequest(IEnumerable<string> aServiceNames)
    {
      // ToList copies the names, so later changes to the source sequence are not seen; a null
      // argument throws ArgumentNullException.
      this.ServiceNames = aServiceNames.ToList<string>();
    }

    [DataMember]
    public List<string> ServiceNames { get; set; }
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class RestartServicesResponse : Response
  {
  }

  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class UnregisterResponse : Response
  {
  }
}
