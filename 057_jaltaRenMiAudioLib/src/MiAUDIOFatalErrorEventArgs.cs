/*
 * Carries the message code of a fatal error. The code is set in the constructor, and the private
 * setter leaves handlers only able to read it.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOFatalErrorEventArgs : EventArgs
    {
        public PF_MiAUDIO_MSG ErrorMsg
        {
            get;
            private set;
        }

        public MiAUDIOFatalErrorEventArgs(PF_MiAUDIO_MSG msg)
        {
            ErrorMsg = msg;
        }
	}
}
