using System.Linq;
using System.Xml.Linq;
using Elderix.Routing.Workflow.Common.Speech;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A menu's spoken choices are written as an SRGS grammar file that the speech server loads.
    /// </summary>
    public class SpeechGrammarTests
    {
        [Fact]
        public void A_choice_with_an_ampersand_gives_a_grammar_that_loads()
        {
            string grammar = SpeechHelper.GenerateSimpleSRGS("en-US", "voice", "MenuActivity", new[] { "Sales & Support", "Billing" });

            XNamespace srgs = "http://www.w3.org/2001/06/grammar";
            string[] items = XDocument.Parse(grammar).Descendants(srgs + "item").Select(i => i.Value).ToArray();
            Assert.Equal(new[] { "Sales & Support", "Billing" }, items);
        }
    }
}
