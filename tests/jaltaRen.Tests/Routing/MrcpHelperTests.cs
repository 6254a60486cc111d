using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Workflow.Common.MRCP;
using Elderix.Routing.Workflow.Common.Speech;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// MRCPHelper reads the recogniser's NLSML results for the IVR and builds the grammar
    /// references that go to the speech server.
    /// </summary>
    public class MrcpHelperTests
    {
        [Theory]
        [InlineData("<interpretation grammar=\"g1\" confidence=\"0.8\"><input mode=\"speech\"/><instance>yes</instance></interpretation>")]
        [InlineData("<interpretation grammar=\"g1\" confidence=\"0.8\"><input mode=\"speech\">yes</input><instance/></interpretation>")]
        [InlineData("<interpretation grammar=\"g1\" confidence=\"0.8\"><input mode=\"speech\">yes</input><instance><SWI_literal/></instance></interpretation>")]
        [InlineData("<interpretation grammar=\"g1\" confidence=\"0\"/>")]
        public void AResultWithAnEmptyElementIsReadToTheEnd(string first)
        {
            // Alone, the reader ran past the end of the result looking for an end tag and never
            // came back; followed by another interpretation, it swallowed that one.
            var alone = Task.Run(() => MRCPHelper.ParseRecognitionResult("<result>" + first + "</result>"));
            Assert.True(alone.Wait(TimeSpan.FromSeconds(10)), "the parse never ended");
            Assert.Single(alone.Result);

            string nlsml = "<?xml version=\"1.0\"?><result>" + first
                + "<interpretation grammar=\"g2\" confidence=\"0.4\"><input mode=\"dtmf\">2</input><instance>2</instance></interpretation>"
                + "</result>";

            var parse = Task.Run(() => MRCPHelper.ParseRecognitionResult(nlsml));

            Assert.True(parse.Wait(TimeSpan.FromSeconds(10)), "the parse never ended");
            Assert.Equal(2, parse.Result.Count);
            Assert.Equal("g2", parse.Result[1].Grammar);
            Assert.Equal("2", parse.Result[1].Instances.Single());
        }

        [Fact]
        public void NumberGrammarBoundsTakeAPointOnACommaCultureServer()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                Assert.Equal("builtin:grammar/number?language=de-DE;minallowed=0;maxallowed=999999999.99;maxdecimal=2;minexpected=0;maxexpected=999999.99",
                    MRCPHelper.BuiltinGrammar.FormatGrammar(BuiltinGrammars.Number, "de-DE", 1, 20));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void AnAbsoluteGrammarAddressIsKeptWhenTheSiteIsAdded()
        {
            const string baseUri = "http://enterprise/DralelioConfig/api/v1/SpeechGrammars/";
            string site = new Guid("6f1c1c2e-1d1e-4b8e-9a57-2f9d4c2a0b11").ToString();

            Assert.Equal("https://grammars.example/yesno.grxml",
                MRCPHelper.Grammars.FormatGrammarURI(site, "https://grammars.example/yesno.grxml", baseUri));
            Assert.Equal(baseUri + site + "/yesno.grxml", MRCPHelper.Grammars.FormatGrammarURI(site, "yesno.grxml", baseUri));
        }
    }
}
