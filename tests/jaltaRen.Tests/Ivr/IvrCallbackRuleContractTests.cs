using System.IO;
using System.Runtime.Serialization;
using jaltaRen.Ivr.Common.CallbackConfig;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The callback rules as data contracts (313 CallbackConfig): the rule kind goes over the wire.
    /// </summary>
    public class IvrCallbackRuleContractTests
    {
        [Fact]
        public void A_rule_goes_through_the_data_contract_serializer_with_its_kind()
        {
            var serializer = new DataContractSerializer(typeof(EmergencyRule));
            var stream = new MemoryStream();

            serializer.WriteObject(stream, new EmergencyRule());
            stream.Position = 0;
            var read = (EmergencyRule)serializer.ReadObject(stream);

            Assert.Equal(RuleTypes.Emergency, read.RuleType);
        }
    }
}
