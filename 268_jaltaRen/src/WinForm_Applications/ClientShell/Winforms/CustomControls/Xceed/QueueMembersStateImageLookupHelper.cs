/*
 * Maps an agent state to an image through ImageStateProvider. GetExtensionImageState replaces
 * every voice state with the hot-desk state before the lookup, because IsOutOfService only tests
 * IsVoice. GetStateImageForAgent branches on the media server type. For Asterisk voice, voice
 * states are turned into their extension state through StateUtil, while other states are looked up
 * directly. Any other type goes to GetMccImage with both the state and the type.
 */
using System;
using System.Drawing;
using jaltaRen.Application.Data.RealTime.Utils;
using jaltaRen.BAL;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    /// <summary>
    /// Contains element graphics for queue members (image based)
    /// </summary>
    internal static class QueueMembersStateImageLookupHelper
    {
        public static Image GetExtensionImageState(eAGENT_STATES state)
        {
            if (state.IsOutOfService())
                state = eAGENT_STATES.ST_HOTDESK;

            return ImageStateProvider.GetStateImage(state);
        }

        public static Image GetStateImageForAgent(eAGENT_STATES state, sbyte mediaServerType)
        {
            //the state imagery for voice needs to be done special since it historically
            //represents the extension, rather than the agent
            Image stateImage;

            // Convert.ToSByte throws OverflowException if the enum's numeric value falls outside
            // -128 to 127.
            sbyte stateAsByte = Convert.ToSByte(state);

            if (mediaServerType == (sbyte)NodeTypes.asteriskVoice)
            {
                if (((eAGENT_STATES)stateAsByte).IsVoice())
                    stateImage = ImageStateProvider.GetStateImage(StateUtil.GetExtensionFromVoiceState((eAGENT_STATES)stateAsByte));
                else
                    stateImage = ImageStateProvider.GetStateImage((eAGENT_STATES)stateAsByte);
            }
            else
            {
                stateImage = ImageStateProvider.GetMccImage((eAGENT_STATES)stateAsByte, (NodeTypes)Convert.ToSByte(mediaServerType));
            }

            return stateImage;
        }

        /// <summary>
        /// Holds the same value as the hot-desk state that GetExtensionImageState uses for
        /// out-of-service extensions.
        /// </summary>
        public const sbyte ExtensionOutOfServiceState = (sbyte)eAGENT_STATES.ST_HOTDESK;

        private static bool IsOutOfService(this eAGENT_STATES state)
        {
            return state.IsVoice();
        }
    }
}
