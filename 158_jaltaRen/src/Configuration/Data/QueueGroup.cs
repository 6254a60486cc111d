/*
 * Handles queue groups in the database. getStoredProc maps each supported operation to its
 * procedure and throws for any other. AddNew and Update write a group's name and reporting value.
 * The AutoAddQueue and AutoRemoveQueue overloads call one procedure each to add or remove queues
 * for a group, and one overload of each also sends a media server id. AddNew and Update read the
 * procedure's integer return value after the call. When it is positive they throw PFDataException
 * with DUP_REPORTING and the rejected reporting value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.Data;




namespace jaltaRen.Configuration.Data
{
    public class QueueGroup : BaseDeviceGroupData
    {

        #region  Constants/Enumerations  

        /// <summary>
        /// Code passed to PFDataException by AddNew and Update, together with the reporting value
        /// that was rejected.
        /// </summary>
        const int DUP_REPORTING = 12; // DN has already been assigned elsewhere in the product.

        #endregion

        /// <summary>
        /// Retreives a reference to the data access object of the Queue Group directory in the Call Management system.
        /// </summary>
        public QueueGroup(string vstrConnString) : base(vstrConnString)
        {
        }

        /// <summary>
        /// Gives the stored procedure name given the stored procedure enumeration.
        /// </summary>
        /// <returns>Stored Procedure Name</returns>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {

            // Not initialised. Every case assigns it and the default throws, so the return
            // statement never reads an unassigned value.
            string strStoredProcName;

            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                        strStoredProcName = "legacy_proc_Config_DeleteQueueGroup";
                        break;
                case enuStoredProcName.getAll:
                        strStoredProcName = "legacy_proc_Config_getAllQueueGroups";
                        break;
                case enuStoredProcName.getIndividual:
                        strStoredProcName = "legacy_proc_Config_getIndividualQueueGroup";
                        break;
                case enuStoredProcName.getMembers:
                        strStoredProcName = "legacy_proc_Config_getQueuesInQueueGroup";
                        break;
                case enuStoredProcName.getNonMembers:
                        strStoredProcName = "legacy_proc_Config_getQueuesNotInQueueGroup";
                        break;
                case enuStoredProcName.AddNew:
                        strStoredProcName = "legacy_proc_Config_AddQueueGroup";
                        break;
                case enuStoredProcName.Update:
                        strStoredProcName = "legacy_proc_Config_UpdateQueueGroup";
                        break;
                // Any enum value not listed above, such as AddNew with a typo-free but unsupported
                // member, fails with a message naming the operation and the runtime type. This
                // differs from the role classes, which return null for unlisted operations.
                default:
                        throw (new System.Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + "."));
            }

            return strStoredProcName;

        }


        /// <summary>
        /// Adds a new Queue Group record and returns its ID.
        /// </summary>
        public Guid AddNew(string vstrName, string vstrReporting)
        {

            // A ReturnValue parameter captures the integer the procedure returns. It goes into the
            // call so its Value can be read once the call completes.
            SqlParameter objRetVal = new SqlParameter();
            objRetVal.Direction = ParameterDirection.ReturnValue;
            objRetVal.SqlDbType = SqlDbType.Int;

            var vResult = DataUtilities.ExecuteSprocAddNew(getStoredProc(enuStoredProcName.AddNew), _objCNN,
                                                    objRetVal,
                                                    new SqlParameter("@Name", vstrName),
                                                     new SqlParameter("@Reporting", vstrReporting));
            // A positive return value counts as a duplicate reporting value: the Guid from the
            // call is dropped and PFDataException is thrown. Zero or a negative value lets the new
            // id through. If Value is null, Convert.ToInt32 gives 0 and no error is raised.
            if (Convert.ToInt32(objRetVal.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting } );
            }

            return vResult;
        }

        /// <summary>
        /// Runs the bulk-add procedure with the group id alone.
        /// </summary>
        public void AutoAddQueue(Guid QueueGroupId)
        {
            DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllQueuesToQueueGroup", ref _objCNN,
                                                   new SqlParameter("@QueueGroupId", QueueGroupId));
        }

        public void AutoAddQueue(Guid QueueGroupId, Guid MediaServerId)
        {
            DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllQueuesToQueueGroup", ref _objCNN,
                                                   new SqlParameter("@QueueGroupId", QueueGroupId),
                                                   new SqlParameter("@MediaServerId", MediaServerId));
        }

        /// <summary>
        /// Bulk-removal counterpart of AutoAddQueue, sent with the group id alone.
        /// </summary>
        public void AutoRemoveQueue(Guid QueueGroupId)
        {
            DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllQueuesFromQueueGroup", ref _objCNN,
                                                    new SqlParameter("@QueueGroupId", QueueGroupId));
        }

        public void AutoRemoveQueue(Guid QueueGroupId, Guid MediaServerId)
        {
            DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllQueuesFromQueueGroup", ref _objCNN,
                                                   new SqlParameter("@QueueGroupId", QueueGroupId),
                                                   new SqlParameter("@MediaServerId", MediaServerId));
        }


        /// <summary>
        /// Updates Queue Group record in the Queue Group directory in the Call Management System.
        /// </summary>
        /// <param name="vstrName">Name of the queue group as displayed in the supervisor's interface.</param>
        /// <param name="vintID">Record ID.</param>
        public void Update(string vstrName, string vstrReporting, Guid vintID)
        {
            // Same return-value check as AddNew. This parameter comes last in the list, which does
            // not matter, because SqlClient fills a ReturnValue parameter by its direction and not
            // by its position.
            SqlParameter objRetVal = new SqlParameter();

            objRetVal.Direction = ParameterDirection.ReturnValue;
            objRetVal.SqlDbType = SqlDbType.Int;

            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN,
                                                new SqlParameter("@ID", vintID),
                                                new SqlParameter("@Name", vstrName),
                                                new SqlParameter("@Reporting", vstrReporting),
                                                objRetVal
                                       );
            // The check runs only after ExecuteSprocNoReturn has completed, so the duplicate error
            // reaches the caller after the update procedure has already run.
            if (Convert.ToInt32(objRetVal.Value) > 0)
            {
                throw new PFDataException(DUP_REPORTING, new string[] { vstrReporting } );
            }


        }

    }
}
