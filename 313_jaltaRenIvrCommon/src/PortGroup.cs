/*
 * Declares PortGroup, a ModifyAudit data contract with an empty constructor; IsReference=true
 * keeps shared instances as one object when serialized.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;
using jaltaRen.Ivr.Common.CallbackConfig;

namespace jaltaRen.Ivr.Common
{
    [DataContract(IsReference=true)]
    public class PortGroup : ModifyAudit
    {
        #region Constructor
        public PortGroup()
        {

        }
        #endregion   
    }
}
