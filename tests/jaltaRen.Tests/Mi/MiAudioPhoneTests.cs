using System.IO;
using jaltaRen.MiAudioLib;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    /// <summary>
    /// A MiAUDIO phone opens only once the phone driver has started; where the driver can't be had,
    /// starting it fails in its own handling and no phone opens. The event loop sorts the driver's
    /// messages by kind: the MiNET channel states go to the connection handler, the shared-memory
    /// failures to the monitor's warning.
    /// </summary>
    public class MiAudioPhoneTests
    {
        [Fact]
        public void WithoutTheDriverStartingFailsAndNoPhoneOpens()
        {
            Assert.False(MiAudioPhone.Initialize(PF_MiAUDIO_APP_TYPE.PF_DESKTOP_APP, Path.GetTempPath(), "Routing", 512));

            var phone = new MiAudioPhone(1, "2001", "127.0.0.1", "", "", "");
            Assert.False(phone.OpenPhone());
        }

        [Fact]
        public void TheFourMiNetChannelStatesAreConnectionMessagesAndOnlyConnectedReadsAsConnected()
        {
            var states = new[]
            {
                PF_MiAUDIO_MSG.MINET_CHANNEL_NOT_CONNECTED_ANY_PBX,
                PF_MiAUDIO_MSG.MINET_CHANNEL_CONNECTED_TO_PBX,
                PF_MiAUDIO_MSG.MINET_CHANNEL_FAILING_OVER_TO_SECONDARY_PBX,
                PF_MiAUDIO_MSG.MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX,
            };
            foreach (var state in states)
            {
                Assert.True(MiAUDIOEventArgs.IsConnectionMessage(state));
                Assert.Equal(state == PF_MiAUDIO_MSG.MINET_CHANNEL_CONNECTED_TO_PBX,
                    new MinetChannelConnectionStateArgs(state).MinetChannelConnected);
            }

            Assert.False(MiAUDIOEventArgs.IsConnectionMessage(PF_MiAUDIO_MSG.TX_AUDIO_CLOSE));
            Assert.False(MiAUDIOEventArgs.IsConnectionMessage(PF_MiAUDIO_MSG.SHARED_MEM_OK));
        }

        [Fact]
        public void OnlyTheSharedMemoryBlockCountsAsSharedMemoryMessages()
        {
            Assert.True(MiAUDIOEventArgs.IsSharedMemoryMessage(PF_MiAUDIO_MSG.SHARED_MEM_OK));
            Assert.True(MiAUDIOEventArgs.IsSharedMemoryMessage(PF_MiAUDIO_MSG.SHARED_MEM_WRITE_DTMF_RX_FAILED));
            Assert.True(MiAUDIOEventArgs.IsSharedMemoryMessage(PF_MiAUDIO_MSG.SHARED_MEM_ACK_AUDIO_TX_FAILED));

            Assert.False(MiAUDIOEventArgs.IsSharedMemoryMessage(PF_MiAUDIO_MSG.MINET_CHANNEL_FALLING_BACK_TO_PRIMARY_PBX));
            Assert.False(MiAUDIOEventArgs.IsSharedMemoryMessage(PF_MiAUDIO_MSG.MIAUDIO_EXCEPTION));
        }
    }
}
