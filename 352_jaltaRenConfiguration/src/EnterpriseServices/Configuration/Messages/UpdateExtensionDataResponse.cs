/*
 * Response to an extension data update, with no members of its own. Empty builds a new instance on
 * every read instead of returning a shared one, so callers may safely change it.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
   [XmlType("UpdateExtensionDataResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
   public class UpdateExtensionDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
   {
      public static UpdateExtensionDataResponse Empty
      {
         get { return new UpdateExtensionDataResponse(); }
      }
   }
}
