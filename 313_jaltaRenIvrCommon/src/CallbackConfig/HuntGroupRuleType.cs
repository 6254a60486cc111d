/*
 * Defines HuntGroupRule, whose constructor calls the base constructor and then tags the rule as
 * RuleTypes.HuntGroup.
 */
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract(IsReference=true)]
    public partial class HuntGroupRule : BaseRuleType
    {


        #region Constructor
        public HuntGroupRule() : base()
        {
            // Runs after base(), overriding any earlier RuleType.
            this.RuleType = RuleTypes.HuntGroup;
        }
        #endregion
    }
}
