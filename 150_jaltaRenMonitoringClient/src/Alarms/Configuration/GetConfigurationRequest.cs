/*
 * Empty request message for the GetConfiguration operation.
 */
using System.Runtime.Serialization;

namespace jaltaRen.Monitoring.Client.Alarms.Configuration
{
   [DataContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public class GetConfigurationRequest
   { }
}
