using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Lookup;
using Xunit;
using YourSiteExplorer;

namespace jaltaRen.Tests.YourSiteExplorer
{
    using App = global::YourSiteExplorer.ObjectModel.App;

    // The prompt recording dialog records into the music folder; Cancel removes only what the
    // dialog itself recorded.
    public class RecordingFormTests
    {
        [Fact]
        public void CancellingWithoutRecordingKeepsThePromptsInTheMusicFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "RecordingFormTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string musicFolder = App.PATH_MUSICFILES;
            try
            {
                File.WriteAllText(Path.Combine(folder, "welcome.wav"), "RIFF");
                File.WriteAllText(Path.Combine(folder, "welcome2.wav"), "RIFF");
                App.PATH_MUSICFILES = folder;

                using (var form = new RecordingForm(default(Languages), PromptTypes.Audio))
                {
                    ((TextBox)typeof(RecordingForm).GetField("txtName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = "welcome";
                    typeof(RecordingForm).GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, EventArgs.Empty });
                }

                Assert.True(File.Exists(Path.Combine(folder, "welcome.wav")));
                Assert.True(File.Exists(Path.Combine(folder, "welcome2.wav")));
            }
            finally
            {
                App.PATH_MUSICFILES = musicFolder;
                Directory.Delete(folder, true);
            }
        }
    }
}
