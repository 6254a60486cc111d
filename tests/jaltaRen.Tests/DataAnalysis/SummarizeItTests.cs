using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// SummarizeIt.exe (362) as a script runs it: a range whose start falls after its finish is refused
    /// before any summarizing, with result code 2 (InvalidArguments) in errorlevel.
    /// </summary>
    public class SummarizeItTests
    {
        [Fact]
        public void A_start_after_the_finish_is_refused_with_result_code_2()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/SummarizeIt/bin/<Configuration>/net48
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "SummarizeIt", "bin", bin.Parent.Name, bin.Name, "SummarizeIt.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" /StartOffset:1") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var summarize = Process.Start(start))
            {
                string output = summarize.StandardOutput.ReadToEnd();
                Assert.True(summarize.WaitForExit(60000));
                Assert.Equal(2, summarize.ExitCode);
                Assert.Contains("Summarize was NOT performed!", output);
            }
        }
    }
}
