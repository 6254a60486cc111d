/*
 * Base for service replies: a non-null serialized FaultException marks failure, and
 * CheckErrorsAndThrow rethrows it for callers that prefer exceptions to checking flags.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace jaltaRen.Monitoring.Client
{
  [DataContract(Namespace = "http://jaltaRen.com/ServiceMonitoring/")]
  public class Response
  {
    [DataMember]
    public FaultException Error { get; set; }

    public bool HasErrors()
    {
      return this.Error != null;
    }

    public void CheckErrorsAndThrow()
    {
      if (this.HasErrors())
        throw this.Error;
    }
  }
}
