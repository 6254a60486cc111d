/*
 * Business object for one queue group: it holds the group's key, name, reporting value and
 * last-modified time in fields inherited from BaseGroupDeviceBusiness. Every read and write goes
 * to a data-layer QueueGroup built from the connection string. The constructors create that
 * data-layer object, store it in the typed field and in the inherited _DataLayer, and the Guid
 * constructor then loads the record by calling getIndividual. The Auto methods ask the data layer
 * to attach or detach queues for the current PKey, optionally limited to one media server.
 */
using System;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;


namespace jaltaRen.Configuration.Business
{
    public class QueueGroup : BaseGroupDeviceBusiness
    {

        /// <summary>
        /// Typed reference to the same object held in _DataLayer, so the members below can call the
        /// QueueGroup-specific data methods.
        /// </summary>
        protected jaltaRen.Configuration.Data.QueueGroup _QueueGroupData;

        /// <summary>
        /// Leaves the connection string and both data-layer references unset.
        /// </summary>
        protected QueueGroup()
        {
        }

        public QueueGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new jaltaRen.Configuration.Data.QueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
        }


        public QueueGroup(System.Guid vintQueueGroupID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _QueueGroupData = new jaltaRen.Configuration.Data.QueueGroup(_ConnString);
            _DataLayer = _QueueGroupData;
            // Runs last because loading goes through the data layer assigned just above.
            getIndividual(vintQueueGroupID);
        }

        /// <summary>
        /// Inserts the name and reporting values already in the fields and keeps the key the data
        /// layer returns; the timestamp is the local clock, not a value read back from storage.
        /// </summary>
        public override void AddNew()
        {
            //return data layer _intID    
            _intID = _QueueGroupData.AddNew(_strName, _strReporting);
            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// The arguments are copied into the fields only after the data-layer insert returns, so an
        /// insert that throws leaves the fields unchanged.
        /// </summary>
        public void AddNew(string vstrName, string vstrReporting)
        {
            //return data layer _intID
            _intID = _QueueGroupData.AddNew(vstrName, vstrReporting);
            _strName = vstrName;
            _strReporting = vstrReporting;
            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// Writes the current name and reporting value for the row keyed by _intID, so the key must
        /// first be set by AddNew or by a load.
        /// </summary>
        public override void Update()
        {
            _QueueGroupData.Update(_strName, _strReporting, _intID);
            _dtLastModified = DateTime.Now;
        }

        /// <summary>
        /// Only the first row is read; an empty table resets every field (MinValue, empty Guid,
        /// null strings), so no stale values survive a failed lookup.
        /// </summary>
        protected override void FillMe(DataTable vData)
        {

            if (vData.Rows.Count > 0)
            {
                _dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
                object pkey = vData.Rows[0]["PKey"];
                _intID = pkey == null ? default(System.Guid) : (Guid)pkey;
                _strName = Conversions.ToString(vData.Rows[0]["Name"]);
                _strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
            }
            else
            {
                _dtLastModified = DateTime.MinValue;
                _intID = default(System.Guid);
                _strName = null;
                _strReporting = null;
            }
        }

        /// <summary>
        /// Clears the shared reference, then disposes through the typed field; the instance cannot
        /// reach its data layer after this.
        /// </summary>
        public override void Dispose()
        {
            _DataLayer = null;
            _QueueGroupData.Dispose();
        }

        public void AutoAddQueues()
        {
            _QueueGroupData.AutoAddQueue(PKey);
        }

        /// <summary>
        /// Guid.Empty means no media-server filter and falls back to the key-only overload; any
        /// other Guid limits the call to that server.
        /// </summary>
        public void AutoAddQueues(System.Guid MediaServerId)
        {
            if (MediaServerId.Equals(System.Guid.Empty))
            {
                AutoAddQueues();
            }
            else
            {
                _QueueGroupData.AutoAddQueue(PKey, MediaServerId);
            }
        }

        public void AutoRemoveQueues()
        {
            _QueueGroupData.AutoRemoveQueue(PKey);
        }

        /// <summary>
        /// Same Guid.Empty rule as AutoAddQueues: empty removes by key only, any other value limits
        /// removal to that media server.
        /// </summary>
        public void AutoRemoveQueues(System.Guid MediaServerId)
        {
            if (MediaServerId.Equals(System.Guid.Empty))
            {
                AutoRemoveQueues();
            }
            else
            {
                _QueueGroupData.AutoRemoveQueue(PKey, MediaServerId);
            }
        }
    }
}
