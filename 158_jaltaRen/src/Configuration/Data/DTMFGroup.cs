/*
 * Maps generic operations to traffic DTMF group stored procedures. It adds AddNew and Update
 * methods that also send a parent key as @FKNode. Unlike DNISGroup it derives from BaseDeviceData,
 * includes AddNew and Update in its own procedure map, and resolves those names through that map.
 * Both writers treat a positive return code as a duplicate reporting value.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


using System;
namespace jaltaRen.Configuration.Data
{
    
    public class DTMFGroup : BaseDeviceData
    {
        private const int DUP_REPORTING = 32;

        public DTMFGroup(string vstrConnString)
            : base(vstrConnString)
        {
        }

        /// <summary>
        /// Five operations are mapped. Any other value falls out of the switch with sprocName still
        /// at its default, so null is returned instead of an exception being thrown.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            string sprocName = default;
            switch (vintStoredProc)
            {

                case enuStoredProcName.getAll:
                    {
                        sprocName = "legacy_proc_Config_GetAllTrafficDTMFGroup";
                        break;
                    }

                case enuStoredProcName.getIndividual:
                    {
                        sprocName = "proc_GetIndividualTrafficDTMFGroup";
                        break;
                    }

                case enuStoredProcName.AddNew:
                    {
                        sprocName = "legacy_proc_Config_AddTrafficDTMFGroup";
                        break;
                    }

                case enuStoredProcName.Update:
                    {
                        sprocName = "legacy_proc_Config_UpdateTrafficDTMFGroup";
                        break;
                    }

                case enuStoredProcName.Delete:
                    {
                        sprocName = "legacy_proc_Config_DeleteTrafficDTMFGroup";
                        break;
                    }

            }

            return sprocName;
        }

        /// <summary>
        /// The procedure name comes from the AddNew entry of getStoredProc, so editing that map
        /// changes what this calls. The call uses ExecuteSprocAddNewGuidPkey rather than
        /// ExecuteSprocAddNew. A return code above 0 throws PFDataException with DUP_REPORTING and
        /// vstrReporting; otherwise the Guid is returned.
        /// </summary>
        public Guid AddNew(string vstrName, string vstrReporting, Guid FKNode)
        {
            var sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            var newID = DataUtilities.ExecuteSprocAddNewGuidPkey(getStoredProc(enuStoredProcName.AddNew), _objCNN, sparamReturn, new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@FKNode", FKNode));
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }

            return newID;

         }

        public void Update(Guid vintID, string vstrName, string vstrReporting, Guid FKNode)
        {
            var sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@Name", vstrName), new SqlParameter("@Reporting", vstrReporting), new SqlParameter("@FKNode", FKNode), sparamReturn);
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }
        }
    }
}
