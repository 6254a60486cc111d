using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Realtime;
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

        private sealed class NullRealtime : RealProxy
        {
            public NullRealtime() : base(typeof(IRealtimeProvider)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ASpeechPromptSaysItsKnownVariableAndKeepsAnUnknownOneAsWritten()
        {
            var firstName = LittleCallVariable.New(Guid.NewGuid(), "<<CallerFirstName>>");
            firstName.Data = "Bob";
            var record = new MediaRecord((IRealtimeProvider)new NullRealtime().GetTransparentProxy(), null, new[] { firstName });

            var spoken = Task.Run(() => CommonHelper.ReplaceRuntimeVariableValues(record, "Hello <<NotAVariable>>, this is <<CallerFirstName>>"));

            Assert.True(spoken.Wait(TimeSpan.FromSeconds(10)), "the substitution never ended");
            Assert.Equal("Hello <<NotAVariable>>, this is Bob", spoken.Result);
        }
    }
}
