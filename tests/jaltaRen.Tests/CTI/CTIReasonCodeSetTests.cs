using System.Collections.Generic;
using System.Xml;
using CTIAdapterSharpLib;
using Xunit;

namespace jaltaRen.Tests.CTI
{
    // 277 CTIReasonCodeSet: the wrap-up codes shown for a call. A code picked outside the map (an
    // account code) leaves the last wrap-up code picked as the one shown selected.
    public class CTIReasonCodeSetTests
    {
        [Fact]
        public void ACodeOutsideTheMapKeepsTheLastWrapUpCodeSelected()
        {
            var codes = new CTIReasonCodeSet("WRAPUP");
            codes.SetReasonCodes(new Dictionary<string, string> { { "10", "Sale" }, { "20", "No sale" } });
            codes.SelectedReasonCode = "20";
            codes.SelectedReasonCode = "999";

            XmlDocumentFragment xml = codes.SerializeToXML(new XmlDocument());

            Assert.Equal("true", ((XmlElement)xml.SelectSingleNode("CTIReasonCodeSet/CTIReasonCode[@ID='20']")).GetAttribute("SELECTED"));
        }
    }
}
