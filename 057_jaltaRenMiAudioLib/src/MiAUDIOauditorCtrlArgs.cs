/*
 * Carries a single DisableAuditor flag, fixed in the constructor behind a private setter.
 */
using System;

namespace jaltaRen.MiAudioLib
{
    public class MiAUDIOauditorCtrlArgs : EventArgs
    {
        #region Properties

        public bool DisableAuditor
        {
            get;
            private set;
        }

        #endregion

        public MiAUDIOauditorCtrlArgs(bool disableAuditor)
        {
            DisableAuditor = disableAuditor;
        }
    }
}
