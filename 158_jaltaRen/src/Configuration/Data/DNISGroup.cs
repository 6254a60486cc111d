/*
 * Reads and writes DNIS group records through stored procedures on the connection _objCNN, which
 * is inherited from BaseDeviceGroupData. getStoredProc maps the generic operations to procedure
 * names. The remaining methods name their procedures directly. Two overload pairs bulk-add or
 * bulk-remove DNIS entries, with or without a media server. AddNew and Update write a group and
 * turn a positive stored-procedure return code into a PFDataException that carries the reporting
 * value.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


using System;
namespace jaltaRen.Configuration.Data
{
    
    public class DNISGroup : BaseDeviceGroupData
    {
        /// <summary>
        /// Error code passed to PFDataException, together with the reporting string, when AddNew or
        /// Update gets a return code above 0.
        /// </summary>
        private const int DUP_REPORTING = 20;

        public DNISGroup(string vstrConnString)
            : base(vstrConnString)
        {
        }

        /// <summary>
        /// Only Delete, getAll, getIndividual, getMembers and getNonMembers are mapped. Any other
        /// value, including AddNew and Update, throws an Exception naming the value and this type.
        /// Adding and updating go through the methods below, which name their own procedures.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            string Result;
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                    {
                        Result = "legacy_proc_Config_DeleteDNISGroup";
                        break;
                    }

                case enuStoredProcName.getAll:
                    {
                        Result = "legacy_proc_Config_getAllDNISGroup";
                        break;
                    }

                case enuStoredProcName.getIndividual:
                    {
                        Result = "legacy_proc_Config_getIndividualDNISGroup";
                        break;
                    }

                case enuStoredProcName.getMembers:
                    {
                        Result = "legacy_proc_Config_getDNISInDNISGroup";
                        break;
                    }

                case enuStoredProcName.getNonMembers:
                    {
                        Result = "legacy_proc_Config_getDNISNotInDNISGroup";
                        break;
                    }

                default:
                    throw new Exception("Stored Procedure: " + vintStoredProc + " not defined for " + GetType() + ".");
            }

            return Result;
        }

        public void AutoAddDNIS(Guid DNISGroupId)
        {
            _ = DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllDNISToDNISGroup", ref _objCNN, new SqlParameter("@DNISGroupId", DNISGroupId), new SqlParameter("@MediaServerId", DBNull.Value));
        }

        public void AutoAddDNIS(Guid DNISGroupId, Guid MediaServerId)
        {
            _ = DataUtilities.ExecuteSproc("legacy_proc_Config_AddAllDNISToDNISGroup", ref _objCNN, new SqlParameter("@DNISGroupId", DNISGroupId), new SqlParameter("@MediaServerId", MediaServerId));
        }

        public void AutoRemoveDNIS(Guid DNISGroupId)
        {
            _ = DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllDNISFromDNISGroup", ref _objCNN, new SqlParameter("@DNISGroupId", DNISGroupId), new SqlParameter("@MediaServerId", DBNull.Value));
        }

        public void AutoRemoveDNIS(Guid DNISGroupId, Guid MediaServerId)
        {
            _ = DataUtilities.ExecuteSproc("legacy_proc_Config_RemoveAllDNISFromDNISGroup", ref _objCNN, new SqlParameter("@DNISGroupId", DNISGroupId), new SqlParameter("@MediaServerId", MediaServerId));
        }

        /// <summary>
        /// The Int ReturnValue parameter is handed to ExecuteSprocAddNew separately and read after
        /// the call. A value such as 1 throws PFDataException, although the procedure has already
        /// run. A value of 0 or below lets the new Guid be returned.
        /// </summary>
        public Guid AddNew(string vstrName, string vstrReporting)
        {
            var sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            var newID = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddDNISGroup", _objCNN, sparamReturn, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting));
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }

            return newID;
            
        }

        /// <summary>
        /// Same return-code check as AddNew. Here the ReturnValue parameter is the last entry
        /// passed to ExecuteSprocNoReturn, and the connection goes by ref.
        /// </summary>
        public void Update(string vstrName, string vstrReporting, Guid vintID)
        {
            var sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateDNISGroup", ref _objCNN, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@ID", vintID), sparamReturn);
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }
        }
    }
}
