using jaltaRen.CallControl.Events.Formatters;
using Xunit;

namespace jaltaRen.Tests.Framework.CallControl
{
    // The verbose formatter rewrites a raw MiTAI event line into readable text, token by token,
    // in place.
    public class VerbosePipeDelimitedFormatterTests
    {
        [Fact]
        public void AReroutedPathRequestLabelsEachOfItsFourDevices()
        {
            string line = "xyy134501|7|4|0|1000|42|3030|365|9|77|0"
                + "|7|9204|2000|Caller|||5"
                + "|7|9204|3000|Fwd|||6"
                + "|7|9204|4000|Unavail|||7"
                + "|7|9204|5000|Exit|||8";

            string text = VerbosePipeDelimitedFormatter.Deserialize(line);

            Assert.Contains("\tFORWARDING DEVICE [ Internal|DN:[3000]|", text);
            Assert.Contains("\tUNAVAIL ANS POINT DEVICE [ Internal|DN:[4000]|", text);
            Assert.Contains("\tPATH EXIT DEVICE [ Internal|DN:[5000]|", text);
        }

        [Fact]
        public void AnAgentFeatureEventKeepsEachValueInItsOwnSlot()
        {
            string text = VerbosePipeDelimitedFormatter.Deserialize("xyy134501|7|2|0|1000|42|3028|1100|24|5001");

            Assert.Equal("13:45:01 - |7|2|0|1000|42|ACDAgentFeatureEvent|ACDAgentFeature|Activated|5001|", text);
        }

        [Fact]
        public void ABridgeFeatureEventLabelsItsFourFields()
        {
            string text = VerbosePipeDelimitedFormatter.Deserialize("xyy134501|7|2|0|1000|42|3041|1301|24|2000|3000");

            Assert.Equal("13:45:01 - |7|2|0|1000|42|BridgeFeatureEvent|BridgeStatus:[eMiTAIBridgeJoin]"
                + "|FeatureState:[Activated]|Actionee:[2000]|BridgedParty:[3000]|", text);
        }
    }
}
