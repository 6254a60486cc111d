/*
 * Declares an obsolete contract that runs one TelephonyRequestSync and returns its
 * TelephonyResponse directly.
 */
using System;
using System.ServiceModel;


namespace jaltaRen.Framework.Telephony
{
    [Obsolete("Used in older TelephonyFramework runtime.")]
    public interface ISyncCommandProcessor
    {
        // Response is sent back.
        TelephonyResponse ExecuteCommandSync(TelephonyRequestSync request);
    }
}
