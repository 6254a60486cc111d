using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Contact.Data
{
    /// <summary>
    /// Common base of the contact data classes: owns one SqlConnection per instance and maps each
    /// operation to a stored procedure through getStoredProc. Contacts belong to a user, so every
    /// read and the delete pass the user's key as "@UserID" beside the record key "@ID".
    /// </summary>
    public abstract class BaseContactData
    {
        protected SqlConnection _objCNN;
        protected SqlDataAdapter _objDA;

        protected enum enuStoredProcName
        {
            getAll,
            Delete,
            getIndividual,
            getMembers,
            getNonMembers,
            getMembersOf,
            getNonMembersOf,
            AddToGroup,
            RemoveFromGroup,
        }

        /// <summary>
        /// The connection is created but not opened; each call opens and closes it as needed.
        /// </summary>
        protected BaseContactData(string vstrConnString)
        {
            _objCNN = new SqlConnection(vstrConnString);
        }

        protected abstract string getStoredProc(enuStoredProcName vintStoredProc);

        public DataTable getAll(Guid UserID)
        {
            return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, new SqlParameter("@UserID", UserID));
        }

        /// <summary>
        /// bIncludeRowZero puts a blank first row (empty key) before the user's records.
        /// </summary>
        public DataTable getAll(Guid UserID, bool bIncludeRowZero)
        {
            DataTable tbl = getAll(UserID);
            if (bIncludeRowZero)
            {
                tbl.Rows.InsertAt(tbl.NewRow(), 0);
            }
            return tbl;
        }

        public DataTable getIndividual(Guid vintID, Guid UserID)
        {
            return DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getIndividual), ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@UserID", UserID));
        }

        public void Delete(Guid vintID, Guid UserID)
        {
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Delete), ref _objCNN, new SqlParameter("@ID", vintID), new SqlParameter("@UserID", UserID));
        }
    }

    /// <summary>
    /// Base of the contact group classes (their procedures list a group's member contacts).
    /// </summary>
    public abstract class BaseGroupContact : BaseContactData
    {
        protected BaseGroupContact(string vstrConnString) : base(vstrConnString)
        {
        }
    }
}
