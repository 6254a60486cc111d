using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// Base of the callback rule data contracts; each rule's constructor sets the kind it is.
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class BaseRuleType
    {
        [DataMember]
        public RuleTypes RuleType { get; set; }
    }
}
