/*
 * Defines QueueRule, a serializable BaseRuleType subclass that marks each new instance with
 * RuleTypes.Queue.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract(IsReference=true)]
    public partial class QueueRule : BaseRuleType
    {


        #region Constructor
        public QueueRule() : base()
        {
            // Set after base(), so it overrides any base default.
            this.RuleType = RuleTypes.Queue;
        }
        #endregion
    }
}
