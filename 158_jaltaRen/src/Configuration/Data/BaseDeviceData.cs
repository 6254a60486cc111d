/*
 * Common data-access base for configuration records, each backed by a set of stored procedures on
 * one SQL Server connection. A subclass only says, through getStoredProc, which procedure serves
 * each enuStoredProcName key. The base then runs list, fetch and delete calls through
 * DataUtilities, or through its own SqlCommand loop for bulk deletes. Find builds on getAll by
 * filtering the returned table's DataView. Dispose closes the connection and drops the reference
 * to it.
 */
namespace jaltaRen.Configuration.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections;
    using Microsoft.VisualBasic;
    using jaltaRen.Lookup;

    public abstract class BaseDeviceData
    {
        /// <summary>
        /// Shared connection, passed by ref to DataUtilities and opened and closed directly by the
        /// bulk methods.
        /// </summary>
        protected SqlConnection _objCNN;
        protected SqlDataAdapter _objDA;
        protected Guid _iSecurityRole;
        protected bool _bSecurityAppliesToDevice;

        /// <summary>
        /// Operation keys a subclass maps to procedure names; no subclass has to support all
        /// eleven.
        /// </summary>
        protected enum enuStoredProcName
        {
            AddNew,
            Update,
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
        public BaseDeviceData(string vStrConnString)
        {
            _iSecurityRole = Guid.Empty;
            _bSecurityAppliesToDevice = false;
            _objCNN = new SqlConnection(vStrConnString);
        }

        /// <summary>
        /// Leaves _objCNN null, so a subclass using this constructor must set the connection before
        /// any data call.
        /// </summary>
        protected BaseDeviceData()
        {
            _iSecurityRole = Guid.Empty;
            _bSecurityAppliesToDevice = false;
        }

        /// <summary>
        /// Returns the procedure name for an operation; subclasses either return null or throw for
        /// keys they do not map.
        /// </summary>
        protected abstract string getStoredProc(enuStoredProcName vintStoredProc);

        /// <summary>
        /// Virtual, so a subclass can change how the full list is fetched; Find also goes through
        /// this method.
        /// </summary>
        public virtual DataTable getAll()
        {
            DataTable rsData;
            if (_bSecurityAppliesToDevice)
            {
                rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN, new SqlParameter("@SecurityRoleID", _iSecurityRole));
            }
            else
            {
                rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getAll), ref _objCNN);
            }

            return rsData;
        }

        /// <summary>
        /// Deletes each ID in turn on one open connection without a transaction: if the third item
        /// fails, the first two stay deleted, the connection is closed and the error is rethrown.
        /// Each value is added untyped, so its SQL type is inferred from the item.
        /// </summary>
        public void Delete(ArrayList vintID)
        {

            SqlCommand objCmd = new SqlCommand(getStoredProc(enuStoredProcName.Delete));
            int i = 0;

            objCmd.Connection = _objCNN;
            objCmd.CommandType = CommandType.StoredProcedure;
            _objCNN.Open();

            for (i = 0; i <= vintID.Count - 1; i++)
            {
                objCmd.Parameters.Clear();
                objCmd.Parameters.Add("@ID", vintID[i]);
                try
                {
                    objCmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    // State greater than 0 means any state other than Closed, since
                    // ConnectionState.Closed is 0.
                    if (_objCNN.State > 0)
                    {
                        _objCNN.Close();
                    }
                    throw err;
                }
            }
            if (_objCNN.State > 0)
            {
                _objCNN.Close();
            }
            objCmd = null;
        }

        /// <summary>
        /// Dispatches on the runtime type: a string is parsed as a Guid, and an int or an ArrayList
        /// goes to its own overload. Any other type deletes nothing, and a null argument throws at
        /// GetType.
        /// </summary>
        public void Delete(object vintID)
        {
            if (vintID.GetType() == typeof(string))
            {
                // A string that is not a valid Guid throws FormatException here.
                Delete(new Guid(Convert.ToString(vintID)));
            }
            else if (vintID.GetType() == typeof(int))
            {
                Delete(Convert.ToInt32(vintID));
            }
            else if (vintID.GetType() == typeof(ArrayList))
            {
                Delete((ArrayList)vintID);
            }
        }

        public void Delete(int vintID)
        {
             DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Delete), ref _objCNN, new SqlParameter("@ID", vintID));
        }

        public void Delete(Guid vintID)
        {
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Delete), ref _objCNN, new SqlParameter(("@ID"), vintID));
        }

        public virtual DataTable getIndividual(int vintID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getIndividual), ref _objCNN, new SqlParameter("@ID", vintID));

            return rsData;
        }

        public DataTable getIndividual(Guid vID)
        {
            DataTable rsData = DataUtilities.ExecuteSproc(getStoredProc(enuStoredProcName.getIndividual), ref _objCNN, new SqlParameter(("@ID"),vID));

            return rsData;
        }

        /// <summary>
        /// Closes the connection only if it is open, then drops the connection and adapter
        /// references; a second call finds them null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_objCNN != null && _objCNN.State == ConnectionState.Open)
            {
                _objCNN.Close();
            }
            if ((_objCNN != null))
            {
                _objCNN = null;
            }
            if ((_objDA != null))
            {
                _objDA = null;
            }
        }

        /// <summary>
        /// Searches in memory: it fetches the whole getAll table and then sets a LIKE RowFilter on
        /// its DefaultView, so callers must read DefaultView, not the table's rows, to see only the
        /// matches.
        /// </summary>
        public DataTable Find(string vstrName, string vstrReporting, SearchType venuSearchType)
        {
            string strFilter = "";
            string strName = vstrName;
            string strRpt = vstrReporting;
            SearchType enuST = venuSearchType;
            bool bName = false;
            bool bRpt = false;
            // The search type adds % wildcards: for the name Main, Beginning gives Main%, Ending
            // gives %Main, Anywhere gives %Main%, and Exact leaves it as is.
            if (!string.IsNullOrEmpty(strName))
            {
                bName = true;
                switch (enuST)
                {
                    case jaltaRen.Lookup.SearchType.Exact:
                        break;
                    // Great.  Just the way we want it.
                    case jaltaRen.Lookup.SearchType.Beginning:
                        strName = strName + "%";
                        break;
                    case jaltaRen.Lookup.SearchType.Anywhere:
                        strName = ("%") + strName + ("%");
                        break;
                    case jaltaRen.Lookup.SearchType.Ending:
                        strName = ("%") + strName;
                        break;
                }
            }

            if (!string.IsNullOrEmpty(strRpt))
            {
                bRpt = true;
                switch (enuST)
                {
                    case jaltaRen.Lookup.SearchType.Exact:
                        break;
                    // Great.  Just the way we want it.
                    case jaltaRen.Lookup.SearchType.Beginning:
                        strRpt = strRpt + "%";
                        break;
                    case jaltaRen.Lookup.SearchType.Anywhere:
                        strRpt = ("%") + strRpt + ("%");
                        break;
                    case jaltaRen.Lookup.SearchType.Ending:
                        strRpt = ("%") + strRpt;
                        break;
                }
            }

            // Single quotes are doubled for the filter expression, so a'b becomes 'a''b'. When
            // both inputs are empty the filter stays empty and every row shows.
            if (bName & bRpt)
            {
                strFilter = " Name Like '" + strName.Replace("'", "''") + "' AND Reporting Like '" + strRpt.Replace("'", "''") + "'";
            }
            else if (!bName & bRpt)
            {
                strFilter = " Reporting Like '" + strRpt.Replace("'", "''") + "'";
            }
            else if (bName & !bRpt)
            {
                strFilter = " Name Like '" + strName.Replace("'", "''") + "'";
            }

            DataTable rsData = getAll();

            rsData.DefaultView.RowFilter = strFilter;
            return rsData;
        }
    }
}
