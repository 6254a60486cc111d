/*
 * Typed wallboard response that keeps a DSWallboard in the base DataSet field, returns it through
 * a cast and builds an empty one in CreateDataSet, leaving copying and cache flags to
 * GetDataResponse.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "GetWallboardDataResponse")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard))]
    public class GetWallboardDataResponse : GetDataResponse
    {
        /// <summary>
        /// Data
        /// </summary>        
        public global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard Data
        {
            get {
                // A null or differently typed stored set makes this return null rather than throw.
                return base.Data as global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;
            }
            set {
                base.Data = value;
            }
        }

        
        public override void CreateDataSet()
        {
            Data = new DSWallboard();
        }
    }
}
