using System;
using System.Linq;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // The agent-state monitors draw a state through ImageStateProvider: a voice state as it is, an
    // extension's and an employee's after 083's StateUtil maps the voice state, and an agent's state
    // on a media server through GetMccImage, which takes voice states only.
    public class ImageStateProviderTests
    {
        private static readonly eAGENT_STATES[] VoiceStates = Enum.GetValues(typeof(eAGENT_STATES)).Cast<eAGENT_STATES>().Where(StateUtil.IsVoice).ToArray();

        private static readonly eMediaType[] Media = { eMediaType.Voice, eMediaType.Email, eMediaType.Chat, eMediaType.OpenMedia, eMediaType.Sms };

        private static void EveryVoiceExtensionEmployeeAndMediaStateHasAnIcon()
        {
            foreach (var state in VoiceStates)
            {
                Assert.NotNull(ImageStateProvider.GetStateImage(state));
                Assert.NotNull(ImageStateProvider.GetStateImage(state.GetExtensionFromVoiceState()));
                Assert.NotNull(ImageStateProvider.GetStateImage(state.GetEmployeeStateFromVoiceState()));
                foreach (var media in Media)
                    Assert.NotNull(ImageStateProvider.GetMccImage(state, media));
            }
        }

        [Fact]
        public void BothIconSetsDrawEveryStateAndGetMccImageRefusesANonVoiceState()
        {
            Assert.Equal(18, VoiceStates.Length);
            EveryVoiceExtensionEmployeeAndMediaStateHasAnIcon();
            ImageStateProvider.UseClassicIcons();
            try
            {
                EveryVoiceExtensionEmployeeAndMediaStateHasAnIcon();
            }
            finally
            {
                ImageStateProvider.UseModernIcons();
            }

            Assert.Throws<NotSupportedException>(() => ImageStateProvider.GetMccImage(eAGENT_STATES.eAGENT_STATE_EMAIL_IDLE, eMediaType.Email));
            Assert.Throws<NotSupportedException>(() => ImageStateProvider.GetMccImage(eAGENT_STATES.eAGENT_STATE_EXT_DND, jaltaRen.BAL.NodeTypes.MCCEmail));
        }
    }
}
