using System;
using System.ComponentModel;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class CSystemException : Exception
    {
        private int errorCode = 0;

        /// <summary>
        /// The message comes from the system text for errorCode, and the code is kept so GetCode
        /// can return it.
        /// </summary>
        public CSystemException(int errorCode) : base(rms220i.IjH.ED(errorCode)) { this.errorCode = errorCode; }

        /// <summary>
        /// Uses the text of the thread's last error; GetCode then returns 0 because errorCode keeps
        /// its initial value.
        /// </summary>
        public CSystemException() : base(rms220i.IjH.i()) { }

        public int GetCode() { return this.errorCode; }
    }
}
