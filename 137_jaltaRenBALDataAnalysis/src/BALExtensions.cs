/*
 * Extension helpers that turn VWM port and condition reporting requests into calls to two SQL
 * Server stored procedures, with a few small conversions (weak reference target, bool to int,
 * device key) alongside. Each request type has two forms of the same call: GetInsertProc builds a
 * GenericInsertProc with named parameters, and GetInsertProcString builds literal command text. In
 * the text form, string fields are put in single quotes after MakeSafe doubles any quotes inside
 * them. The two forms pass the same fields in the same order, so a field added to one must be
 * added to the other.
 */
using System;
using System.Linq;
using Elderix.Routing.Common.Reporting;

namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// exntension methods that allow converting host environment primitive values
    /// to a common/atomic value known by the reporting system. safe from exceptions.
    /// </summary>
    public static class BALExtensions
    {
        /// <summary>
        /// utility method that extends the weakref type signature to
        /// avoid having to cast all weak refs back to the intended type
        /// </summary>
        /// <typeparam name="T">the type of the instance that the weak reference references</typeparam>
        public static T GetTarget<T>(this WeakReference weakReference)
        {
            // Plain cast of Target: a reference type T gives null once the target is collected, a
            // value type T throws on a null target, and a target of another type throws
            // InvalidCastException.
            return (T)weakReference.Target;
        }

        /// <summary>
        /// ext method
        /// </summary>
        public static int ToInt32(this bool value)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, which is the form every boolean
            // column below is written in.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// ext method for devices
        /// </summary>
        public static Guid GetPKeySafe(this jaltaRen.BAL.DataAnalysis.Devices.Device device)
        {
            // A null device maps to Guid.Empty instead of throwing, so callers can read a key
            // without checking for null first.
            if (device == null)
            {
                return Guid.Empty;
            }
            else
            {
                return device.PKey;
            }
        }

        /// <summary>
        /// exposes related reportingrequest type as specialized VWM
        /// </summary>
        public static GenericInsertProc GetInsertProc(this VWMPort request)
        {
            // The procedure name here must match the one in GetInsertProcString for VWMPort, since
            // both forms feed the same procedure.
            var proc = new GenericInsertProc("proc_InsertUpdateData_VWM_PortTrace");

            proc.AddParameter("DateKey", request.DateKey);
            proc.AddParameter("TimeKey", request.TimeKey);
            proc.AddParameter("IsInbound", Convert.ToInt32(request.IsInBound));
            // Convert.ToInt32(double) rounds to the nearest integer, with ties going to the even
            // one: 90.5 seconds is stored as 90 and 91.5 as 92.
            proc.AddParameter("Duration", Convert.ToInt32(request.Duration.TotalSeconds));
            proc.AddParameter("IsAbandoned", Convert.ToInt32(request.IsAbandoned));
            proc.AddParameter("DTMF", request.Dtmf);
            proc.AddParameter("CallTransferred", Convert.ToInt32(request.IsRouted));
            proc.AddParameter("FailedTransfer", Convert.ToInt32(request.IsFailedRoute));
            proc.AddParameter("FKChild", request.Child);
            proc.AddParameter("Offerred", Convert.ToInt32(request.IsOffered));
            proc.AddParameter("FKParent", request.Parent);
            proc.AddParameter("CallflowName", request.WorkflowName);
            // DBNull.Value.ToString() is an empty string, so a null destination is sent as ""
            // rather than as a database null.
            proc.AddParameter("Destination", request.Destination ?? DBNull.Value.ToString());
            proc.AddParameter("GlobalContactID", request.GlobalContactID);
            proc.AddParameter("ANI", request.ANI);
			proc.AddParameter("MiTAIGlobalCallID", request.MiTAIGlobalCallID);

			return proc;
        }

        /// <summary>
        /// exposes related reportingrequest type as specialized VWM
        /// </summary>
        public static string GetInsertProcString(this VWMPort request)
        {
            // The date format is set before the exec in the same batch. Numeric and boolean values
            // go in unquoted, while text fields, Child and Parent are put in single quotes. A null
            // text field comes out as '' because string.Format writes null as nothing.
            return string.Format("set dateformat mdy;exec proc_InsertUpdateData_VWM_PortTrace {0}, {1}, {2}, {3}, {4}, '{5}', {6}, {7}, '{8}', {9}, '{10}', '{11}','{12}','{13}', '{14}', '{15}'",
                request.DateKey,
                request.TimeKey,
                Convert.ToInt32(request.IsInBound),
                Convert.ToInt32(request.Duration.TotalSeconds),
                Convert.ToInt32(request.IsAbandoned),
                MakeSafe(Convert.ToString(request.Dtmf)),
                Convert.ToInt32(request.IsRouted),
                Convert.ToInt32(request.IsFailedRoute),
                request.Child,
                Convert.ToInt32(request.IsOffered),
                request.Parent,
                MakeSafe(request.WorkflowName),
                MakeSafe(request.Destination),
                MakeSafe(request.GlobalContactID),
                MakeSafe(request.ANI),
                MakeSafe(request.MiTAIGlobalCallID));
        }

        /// <summary>
        /// Doubles each single quote so the value stays one quoted literal inside the command text,
        /// for example it's becomes it''s. Null and empty input come back unchanged.
        /// </summary>
        private static string MakeSafe(string value)
        {
            if(!string.IsNullOrEmpty(value))
            {
                return value.Replace("'", "''");
            }
            return value;
        }

        /// <summary>
        /// Condition counterpart of the port GetInsertProc. The request's GlobalContactID is sent
        /// under the parameter name GlobalCallId.
        /// </summary>
        public static GenericInsertProc GetInsertProc(this VWMCondition request)
        {
            var proc = new GenericInsertProc("proc_InsertUpdateData_VWM_ConditionTrace");

            proc.AddParameter("DateKey", request.DateKey);
            proc.AddParameter("TimeKey", request.TimeKey);
            proc.AddParameter("ConditionActivityFriendlyName", request.ConditionActivityFriendlyName);
            proc.AddParameter("ConditionActivitySystemName", request.ConditionActivitySystemName);
            proc.AddParameter("BranchFriendlyName", request.BranchFriendlyName);
            proc.AddParameter("BranchSystemName", request.BranchSystemName);
            proc.AddParameter("BranchResult", request.BranchResult);
            proc.AddParameter("Duration", Convert.ToInt32(request.Duration.TotalSeconds));
            proc.AddParameter("FKCallflow", request.WorkflowRefId);
            proc.AddParameter("RepeatCount", Convert.ToInt32(request.RepeatCount));
            proc.AddParameter("IsTerminatedByCallflow", Convert.ToInt32(request.IsTerminatedByWorkflow));
            proc.AddParameter("IsTerminatedByTransfer", Convert.ToInt32(request.IsTerminatedByTransfer));
            proc.AddParameter("IsTerminatedByUser", Convert.ToInt32(request.IsTerminatedByUser));
            proc.AddParameter("GlobalCallId", request.GlobalContactID);

            return proc;
        }

        /// <summary>
        /// exposes related reportingrequest type as specialized VWM
        /// </summary>
        public static string GetInsertProcString(this VWMCondition request)
        {
            // Text fields, the workflow reference and the global contact id are quoted. Duration,
            // the repeat count and the three termination flags are written as bare integers, in
            // the same order as the parameterised form.
            return string.Format("set dateformat mdy;exec proc_InsertUpdateData_VWM_ConditionTrace {0}, {1}, '{2}', '{3}', '{4}', '{5}', '{6}', {7}, '{8}', {9}, {10}, {11}, {12}, '{13}'",
                request.DateKey,
                request.TimeKey,
                MakeSafe(request.ConditionActivityFriendlyName),
                MakeSafe(request.ConditionActivitySystemName),
                MakeSafe(request.BranchFriendlyName),
                MakeSafe(request.BranchSystemName),
                MakeSafe(request.BranchResult),
                Convert.ToInt32(request.Duration.TotalSeconds),
                request.WorkflowRefId,
                Convert.ToInt32(request.RepeatCount),
                Convert.ToInt32(request.IsTerminatedByWorkflow),
                Convert.ToInt32(request.IsTerminatedByTransfer),
                Convert.ToInt32(request.IsTerminatedByUser),
                MakeSafe(request.GlobalContactID));
        }
    }
}
