using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    /// <summary>
    /// Every built Form and UserControl whose designer reads a resource set, with a parameterless
    /// constructor, is created (tests/FormResourceCheck, under mono): none stops for a missing resource
    /// set or a null that a resource cast met in InitializeComponent. A constructor that stops for want of
    /// a server, or waits for one, is not this test's failure: the check goes on from the next type.
    /// </summary>
    public class FormResourcesTests
    {
        [Fact]
        public void EveryFormWhoseDesignerReadsResourcesFindsThem()
        {
            // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> tests/FormResourceCheck/bin/<Configuration>/net48
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.FullName, "FormResourceCheck", "bin", bin.Parent.Name, bin.Name, "FormResourceCheck.exe");
            var faults = new List<string>();
            int next = 0, count = -1, tried = 0;
            while (count < 0 || next < count)
            {
                var start = new ProcessStartInfo("mono", "--debug \"" + exe + "\" " + next) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var check = Process.Start(start))
                {
                    check.ErrorDataReceived += (s, e) => { };
                    check.BeginErrorReadLine();
                    int started = -1;
                    while (true)
                    {
                        Task<string> read = check.StandardOutput.ReadLineAsync();
                        if (!read.Wait(30000))
                        {
                            check.Kill();
                            break;
                        }
                        string line = read.Result;
                        if (line == null) break;
                        string[] word = line.Split(new[] { ' ' }, 3);
                        if (word[0] == "COUNT") count = int.Parse(word[1]);
                        else if (word[0] == "START") started = int.Parse(word[1]);
                        else if (word[0] == "OK" || word[0] == "OTHER" || word[0] == "RESOURCE")
                        {
                            started = -1;
                            next = int.Parse(word[1]) + 1;
                            if (word[0] == "RESOURCE") faults.Add(word[2]);
                            else tried++;
                        }
                        else if (word[0] == "END") next = count;
                    }
                    check.WaitForExit(10000);
                    Assert.True(count >= 0, "the check listed no types");
                    if (started >= 0) next = started + 1;
                }
            }
            Assert.True(tried > 100, tried + " of " + count + " tried");
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }
    }
}
