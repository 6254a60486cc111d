/*
 * Defines RedirectRule, a reference-preserving BaseRuleType that sets its RuleType to
 * RuleTypes.Redirect on construction.
 */
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract(IsReference=true)]
    public partial class RedirectRule : BaseRuleType
    {


        #region Constructor
        public RedirectRule() : base()
        {
            // Happens after the base constructor, so this value stands.
            this.RuleType = RuleTypes.Redirect;
        }
        #endregion
    }
}
