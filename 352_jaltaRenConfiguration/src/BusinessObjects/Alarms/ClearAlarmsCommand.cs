/*
 * Command that asks for a set of alarms to be cleared and records who asked. The constructor
 * copies the IDs and captures the caller's name, plus the endpoint identifier when there is one.
 * DataPortal_Execute later logs the request and passes the IDs to AlarmUtil.ClearAlarms.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;

using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.Configuration.BusinessObjects.Alarms
{

    [Serializable()]
    public class ClearAlarmsCommand : CommandBase
    {
        #region Fields

        private readonly List<Guid> mAlarmIds;

        private readonly string mCallerIdentifier;

        #endregion

        #region Construction

        public ClearAlarmsCommand (IEnumerable<Guid> aAlarmIds)
        {
            // The IDs are copied into a new list, so later changes to the caller's sequence don't
            // change the IDs that are cleared.
            mAlarmIds = new List<Guid> (aAlarmIds);

            var identity = Authentication.Instance.CurrentIdentity;
            // With no current identity the caller field stays null, and that slot in the log
            // message is empty.
            if (identity != null)
            {
                mCallerIdentifier = identity.Name;
                if (identity.EndPoint?.Identifier != null)
                {
                    // Gives, for example, "operator @ host1".
                    mCallerIdentifier += " @ " + identity.EndPoint.Identifier;
                }
            }
        }

        #endregion

        protected override void DataPortal_Execute ()
        {
            // Failures are logged and then passed on to the caller.
            try
            {
                // The IDs are joined with commas only for the log message.
                var ids = string.Join (",", mAlarmIds.Select (aId => aId.ToString ()).ToArray ());
                Logger.Log (
                    this,
                    Level.Info,
                    "Received clear alarms request from {0} for {1}",
                    mCallerIdentifier, ids);

                AlarmUtil.ClearAlarms (mAlarmIds);
            }
            catch (Exception exception)
            {
                Logger.Log (
                    this,
                    Level.Error,
                    "Error occurred clearing alarms:  {0}",
                    exception);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
