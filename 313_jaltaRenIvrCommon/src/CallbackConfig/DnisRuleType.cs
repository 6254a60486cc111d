/*
 * Defines DnisRule, a reference-preserving BaseRuleType that labels itself RuleTypes.Dnis when
 * constructed.
 */
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract(IsReference=true)]
    public partial class DnisRule : BaseRuleType
    {


        #region Constructor
        public DnisRule() : base()
        {
            // base() runs first, so this value replaces any set there.
            this.RuleType = RuleTypes.Dnis;
        }
        #endregion
    }
}
