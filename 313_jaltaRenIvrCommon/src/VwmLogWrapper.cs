/*
 * Logs through Logger and then writes a summary of the same event into the call record's
 * <<LastException>> variable. Each Log overload passes empty strings for the parts it lacks, and
 * UpdateLastExceptionVar appends only the parts that are not empty.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Common
{
    public class VwmLogWrapper
    {
        public static void Log(Exception ex, CallRecord callRecord)
        {
            Logger.Log(ex);
            UpdateLastExceptionVar(ex.Message, ex.StackTrace, string.Empty, callRecord);
        }

        public static void Log(Level level, string description, CallRecord callRecord)
        {
            Logger.Log(level, description);
            UpdateLastExceptionVar(string.Empty, string.Empty, description, callRecord);
        }

        public static void Log(Level level, Token token, string description, CallRecord callRecord)
        {
            Logger.Log(level, token, description);
            UpdateLastExceptionVar(string.Empty, string.Empty, description, callRecord);
        }

        private static void UpdateLastExceptionVar(string exMessage, string exStackTrace, string description, CallRecord callRecord)
        {
            try
            {
                if (callRecord != null)
                {
                    // Example: Log(level, "Port down", record) stores "[Date: <now>][Description:
                    // Port down]"; an exception call adds [Message] and [Stack] parts instead. A
                    // null record skips all of this.
                    var address = string.Format("[Date: {0}]", DateTime.Now);
                    if (description != string.Empty)
                        address += string.Format("[Description: {0}]", description);

                    if (exMessage != string.Empty)
                        address += string.Format("[Message: {0}]", exMessage);

                    // A null StackTrace, as on an exception that was never thrown, is not equal to
                    // empty, so it still adds an empty [Stack: ] part.
                    if (exStackTrace != string.Empty)
                        address += string.Format("[Stack: {0}]", exStackTrace);

                    callRecord.UpdateVariableData("<<LastException>>", address);
                }
            }
            catch (Exception e)
            {
                // A failure while updating the variable is logged here and is not passed back to
                // the caller.
                Logger.Log(e);
            }
        }
    }
}
