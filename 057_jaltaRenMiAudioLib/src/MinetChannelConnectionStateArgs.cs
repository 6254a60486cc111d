/*
 * Reports a MiNET channel connection state message and derives from it whether the channel is
 * connected. The message and the flag are fixed at construction.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class MinetChannelConnectionStateArgs : EventArgs
    {
        #region Properties

        public bool MinetChannelConnected
        {
            get;
            private set;
        }

        public PF_MiAUDIO_MSG ConnectionState
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        public MinetChannelConnectionStateArgs(PF_MiAUDIO_MSG msg)
        {
            ConnectionState = msg;
            // Only MINET_CHANNEL_CONNECTED_TO_PBX gives true; every other state, including the
            // fallback states, gives false.
            this.MinetChannelConnected = (msg == PF_MiAUDIO_MSG.MINET_CHANNEL_CONNECTED_TO_PBX);
        }

        #endregion

    }
}
