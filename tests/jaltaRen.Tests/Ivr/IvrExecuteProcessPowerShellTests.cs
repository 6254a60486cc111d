using System.IO;
using Xunit;
using PowerShellProcess = jaltaRen.Ivr.Workflow.Activities.ExecuteProcessPowerShell;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR's PowerShell process (240 ExecuteProcessPowerShell): the parameters it offers from
    /// the target script's param line.
    /// </summary>
    public class IvrExecuteProcessPowerShellTests
    {
        private static string[] OfferedParameters(string scriptText)
        {
            string script = Path.GetTempFileName();
            try
            {
                File.WriteAllText(script, scriptText);
                var process = new PowerShellProcess { Target = script };
                return process.GetAvailableInputParameters().ToArray();
            }
            finally
            {
                File.Delete(script);
            }
        }

        [Fact]
        public void A_capitalised_param_keyword_with_a_space_before_the_parenthesis_offers_its_parameters()
        {
            Assert.Equal(new[] { "$Name", "$Count" }, OfferedParameters("Param ([string]$Name, [int]$Count)\r\nWrite-Output $Name\r\n"));
        }

        [Fact]
        public void An_empty_script_offers_no_parameters()
        {
            Assert.Empty(OfferedParameters(string.Empty));
        }
    }
}
