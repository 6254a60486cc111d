using System;
using System.IO;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// A prompt's media file lies under a folder named after its prompt type and language: a
    /// recording is read from the Recording folder, whatever other names the type once had.
    /// </summary>
    public class PromptMediaPathTests
    {
        [Fact]
        public void ARecordingPromptIsReadFromTheRecordingFolderOfItsLanguage()
        {
            string path = TelephonyHelper.GetMediaFullPath(jaltaRen.Lookup.Languages.English_UnitedStates, "greeting",
                PromptTypes.Recording, Guid.Empty);

            string languageDir = Path.GetDirectoryName(path);
            Assert.Equal("en-US", Path.GetFileName(languageDir));
            Assert.Equal("Recording", Path.GetFileName(Path.GetDirectoryName(languageDir)));
            Assert.StartsWith("greeting", Path.GetFileName(path));
        }
    }
}
