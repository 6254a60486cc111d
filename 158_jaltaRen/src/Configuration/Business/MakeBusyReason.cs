/*
 * Saves and loads make-busy reason codes and reports each change as a message built with
 * MakeBusyChanges and sent by SendToMSMQ. Instances bind an MBR data object as _DataLayer. AddNew
 * and Update write the row, stamp the local time, then send an add or update entry carrying
 * Reporting, Name, Last_Modified, and Auto_Programmed set to False. The static Delete, DeleteList
 * and CreateDefaultMakeBusyCode each open their own MBR for a single call and then dispose it;
 * only the two deletes send a remove message.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using jaltaRen.CCS6120Helper;
using MBR = jaltaRen.Configuration.Data.MakeBusyReason;

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// This class implements a Make Busy objects. It provides the fields and logic 
    /// neccesssary to setup and change Make Busy codes.
    /// </summary>
    public class MakeBusyReason :
        BaseNotBelongsToGroupBusiness
    {
        private MBR _MakeBusyData;

        public MakeBusyReason(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _MakeBusyData = new MBR(_ConnString);
            _DataLayer = _MakeBusyData;
        }
        public MakeBusyReason(Guid vintMakeBusyID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _MakeBusyData = new MBR(_ConnString);
            _DataLayer = _MakeBusyData;
            getIndividual(vintMakeBusyID);
        }


        public override void AddNew()
        {
            // The message is built only after the insert returns, so it carries the new key;
            // Last_Modified is this process's local time as a string, not a value read back from
            // the database.
            _intID = _MakeBusyData.AddNew(_strName, _strReporting);
            _dtLastModified = DateTime.Now;
            MakeBusyChanges Notifier = new MakeBusyChanges();
            Notifier.AddReasonCodeChange(_intID.ToString(), Notify6120.Action.add);
            Notifier.ChangeItem("Reporting", _strReporting);
            Notifier.ChangeItem("Name", _strName);
            Notifier.ChangeItem("Last_Modified", Conversions.ToString(_dtLastModified));
            // Always False for codes saved through this class.
            Notifier.ChangeItem("Auto_Programmed", bool.FalseString);
            Notifier.SendToMSMQ();
        }

        public override void Update()
        {
            // Sends the same message shape as AddNew but with the update action, so the receiver
            // gets the full set of fields every time.
            _MakeBusyData.Update(_intID, _strName, _strReporting);
            _dtLastModified = DateTime.Now;
            MakeBusyChanges Notifier = new MakeBusyChanges();
            Notifier.AddReasonCodeChange(_intID.ToString(), Notify6120.Action.update);
            Notifier.ChangeItem("Reporting", _strReporting);
            Notifier.ChangeItem("Name", _strName);
            Notifier.ChangeItem("Last_Modified", Conversions.ToString(_dtLastModified));
            Notifier.ChangeItem("Auto_Programmed", bool.FalseString);
            Notifier.SendToMSMQ();
        }

        /// <summary>
        /// Here the row is deleted before the removal message is queued, so if the delete fails the
        /// telephone system is not told to remove the code.
        /// </summary>
        public static void Delete(Guid intID, string connstr)
        {
            MBR objMb = new MBR(connstr);
            try
            {
                objMb.Delete(intID);
            }
            finally
            {
                objMb.Dispose();
            }
            MakeBusyChanges Notifier = new MakeBusyChanges();
            Notifier.AddReasonCodeChange(intID.ToString(), Notify6120.Action.remove);
            Notifier.SendToMSMQ();
        }


        /// <summary>
        /// All removals go in a single message, which is sent after the rows are deleted. An empty
        /// list sends a message with no changes.
        /// </summary>
        public static void DeleteList(ArrayList intIDs, string connstr)
        {
            MBR objMb = new MBR(connstr);
            MakeBusyChanges Notifier = new MakeBusyChanges();
            int i;
            {
                var withBlock = intIDs;
                // Adds one remove entry per element, using ToString, so a list of three IDs gives
                // three entries in the single message.
                for (i = 0; i <= withBlock.Count - 1; i++)
                {
                    Notifier.AddReasonCodeChange(intIDs[i].ToString(), Notify6120.Action.remove);
                }
            }
            try
            {
                // The whole list goes to the data layer in one call; if that call throws, the
                // message already built is never sent.
                objMb.Delete(intIDs);
            }
            finally
            {
                objMb.Dispose();
            }
            Notifier.SendToMSMQ();
            Notifier = null;
        }



        protected override void FillMe(DataTable vData)
        {
            // An empty table resets the object to DateTime.MinValue, an empty key and null
            // strings.
            if (vData.Rows.Count > 0)
            {
                _dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
                _intID = vData.Rows[0]["PKey"] is null ? default : (Guid)vData.Rows[0]["PKey"];
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
            }
            else
            {
                _dtLastModified = DateTime.MinValue;
                _intID = default;
                _strName = null;
                _strReporting = null;
            }
        }

        #region "Implements IDisposable"
        /// <summary>
        /// Clears the base reference, then disposes the MBR this instance holds.
        /// </summary>
        public override void Dispose()
        {
            _DataLayer = null;
            _MakeBusyData.Dispose();
        }
        #endregion
        #region "Public Static Methods"
        /// <summary>
        /// The data-layer object created here is disposed once the default code is created.
        /// </summary>
        public static void CreateDefaultMakeBusyCode(string ConnStr)
        {
            MBR objMB = new MBR(ConnStr);
            try
            {
                // No change message is sent for the default code.
                objMB.CreateDefaultMakeBusy();
            }
            finally
            {
                objMB.Dispose();
            }
        }
        #endregion
    }
}
