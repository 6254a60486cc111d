/*
 * Defines EmergencyRule, a partial BaseRuleType subclass whose constructor sets RuleType to
 * RuleTypes.Emergency.
 */
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract(IsReference=true)]
    public partial class EmergencyRule : BaseRuleType
    {


        #region Constructor
        public EmergencyRule() : base()
        {
            // Assigned after the base constructor finishes, so this is the tag a new instance
            // reports.
            this.RuleType = RuleTypes.Emergency;
        }
        #endregion
    }
}
