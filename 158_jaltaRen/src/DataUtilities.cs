using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace jaltaRen
{
    /// <summary>
    /// These static helpers open one new connection per call and close it before returning. No
    /// connection stays open between calls.
    /// </summary>
    public class DataUtilities
    {
        internal const string SPROC_PARAM_PKEY = "@PKey";
        /// <summary>
        /// This is the name of the output parameter that the AddNew helpers always append.
        /// Procedures they call must use exactly this name.
        /// </summary>
        internal const string SPROC_PARAM_RETURN_AUTONUMBER = "@AutoNumber";
        internal const string SPROC_PARAM_NAME = "@Name";
        internal const string SPROC_PARAM_REPORTING = "@Reporting";
        internal const string SPROC_PARAM_ID = "@ID";
        internal const string SPROC_PARAM_NODE = "@FKNode";
        internal const string SPROC_PARAM_FAILOVER = "@FKFailOver";
        internal const string SPROC_PARAM_DIALABLE = "@Dialable";

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create an instance.
        /// All members are static.
        /// </summary>
        internal DataUtilities()
        {
        }

        /// <summary>
        /// This method gets all devices not programmed
        /// </summary>
        /// <param name="vConnectionString">connection string
        /// </param>
        /// <returns>data table with the devices
        /// </returns>
        public static DataTable GetAllDevicesNotProgrammed(string vConnectionString)
        {
            string vSprocName = "proc_GetAllDevicesNotProgrammed";
            SqlConnection mySQLConn = new SqlConnection(vConnectionString);
            return ExecuteSproc(vSprocName, ref mySQLConn);
        }

        /// <summary>
        /// Validate the user name
        /// </summary>
        /// <param name="UserName">user name</param>
        /// <param name="vConnectionString">Connection String</param>
        /// <returns>data table with the user</returns>
        public static DataTable GetUserByUserName(string UserName, string vConnectionString)
        {
            string vSprocName = "proc_getUserByUserName";
            SqlConnection mySQLConn = new SqlConnection(vConnectionString);
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@UserName", UserName));
        }

        /// <summary>Executes a stored procedure, and returns the result</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        /// <returns>datatable containing the results of the stored procedure execution</returns>
        internal static DataTable ExecuteSproc(string vSprocName, ref SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            SqlCommand mySQLComm = new SqlCommand();
            // Add the parameters.
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = unchecked(vParameters.Length - 1);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            // Finish the command.
            mySQLComm.CommandText = vSprocName;
            mySQLComm.CommandType = CommandType.StoredProcedure;
            mySQLComm.Connection = rCNN;
            // The connection is opened explicitly before Fill. Fill would otherwise open and close
            // it by itself. The finally block closes it in both cases.
            mySQLComm.Connection.Open();

            myAdapter = new SqlDataAdapter();
            myAdapter.SelectCommand = mySQLComm;
            try
            {
                myAdapter.Fill(dt);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                // The connection is closed even when Fill throws, so every call leaves the
                // caller's connection closed. The same connection object can be opened again by a
                // later call.
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                mySQLComm = null;
                myAdapter = null;
            }

            return dt;
        }

        /// <summary>
        /// Executes a SQL text query
        /// </summary>
        /// <param name="sqlText">SQL string</param>
        /// <param name="rCNN">SQL Connection</param>
        /// <returns>Data Table</returns>
        internal static DataTable ExecuteText(string sqlText, ref SqlConnection rCNN)
        {
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            SqlCommand mySQLComm = new SqlCommand();
            mySQLComm.CommandText = sqlText;
            mySQLComm.CommandType = CommandType.Text;
            mySQLComm.Connection = rCNN;
            mySQLComm.Connection.Open();

            myAdapter = new SqlDataAdapter();
            myAdapter.SelectCommand = mySQLComm;
            try
            {
                myAdapter.Fill(dt);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                mySQLComm = null;
                myAdapter = null;
            }

            return dt;
        }

        /// <summary>Executes a stored procedure, and returns no results</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Optional.Parameter list for the stored procedure</param>
        internal static void ExecuteSprocNoReturn(string vSprocName, ref SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            // The timeout is set to 120 seconds. ExecuteSproc and ExecuteText keep the default
            // SqlCommand timeout of 30 seconds.
            mySQLComm.CommandTimeout = 120;
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                // Output parameters supplied by the caller are filled in once ExecuteNonQuery
                // returns. Callers read them from their own SqlParameter instances after this
                // method returns.
                mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                mySQLComm = null;
            }

            mySQLComm2 = null;
        }

        /// <summary>Executes a stored procedure, and returns no results but rows affected indication</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        internal static int ExecuteSprocRowsAffected(string vSprocName, ref SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            int iRowsAffected = 0;
            mySQLComm.CommandTimeout = 120;
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                // For a stored procedure, ExecuteNonQuery returns the total rows affected by its
                // INSERT, UPDATE and DELETE statements. It returns -1 if the procedure sets
                // NOCOUNT ON.
                iRowsAffected = mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw ex2;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                mySQLComm = null;
            }

            mySQLComm2 = null;
            return iRowsAffected;
        }

        /// <summary>Executes a stored procedure</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        /// <returns>The value of the inserted Autonumber. Guid Empty for all other cases</returns>
        internal static Guid ExecuteSprocAddNew(string vSprocName, SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            // The output parameter is always named @AutoNumber and is added before the caller's
            // parameters. Every procedure called through this method must declare an @AutoNumber
            // uniqueidentifier OUTPUT parameter.
            var param1 = new SqlParameter(SPROC_PARAM_RETURN_AUTONUMBER, SqlDbType.UniqueIdentifier);
            param1.Direction = ParameterDirection.Output;
            mySQLComm.CommandTimeout = 120;
            mySQLComm.Parameters.Add(param1);

            // Add the parameters.
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            // Finish the command.
            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                // Setting rCNN to null only clears the local copy, because this parameter is
                // passed by value. The caller's connection object is untouched, but it is already
                // closed.
                rCNN = null;
                mySQLComm.Connection = null;
                mySQLComm = null;
            }

            mySQLComm2 = null;
            // Guid.Empty is returned when the procedure leaves @AutoNumber unset, for example when
            // it inserts nothing.
            if (param1.Value == DBNull.Value)
                return Guid.Empty;
            return (Guid)param1.Value;
        }

        /// <summary>Executes a stored procedure and returns the Guid Primary Key</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        /// <returns>The value of the inserted Primary Key. Guid Empty for all other cases</returns>
        internal static Guid ExecuteSprocAddNewGuidPkey(string vSprocName, SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            // This has the same contract as ExecuteSprocAddNew: the procedure must declare
            // @AutoNumber as a uniqueidentifier OUTPUT parameter.
            var param1 = new SqlParameter(SPROC_PARAM_RETURN_AUTONUMBER, SqlDbType.UniqueIdentifier);
            param1.Direction = ParameterDirection.Output;
            mySQLComm.CommandTimeout = 120;
            mySQLComm.Parameters.Add(param1);

            // Add the parameters.
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            // Finish the command.
            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                rCNN = null;
                mySQLComm.Connection = null;
                mySQLComm = null;
            }

            mySQLComm2 = null;
            if (param1.Value == DBNull.Value)
                return Guid.Empty;
            return (Guid)param1.Value;
        }

        /// <summary>Executes a stored procedure, and returns an Integer</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        /// <returns>The Integer return value in all other cases. 0 when the result is DBNull. </returns>
        internal static int ExecuteSprocWithReturnValue(string vSprocName, SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            var param1 = new SqlParameter("@RetVal", SqlDbType.Int);
            // A ReturnValue parameter receives the integer from the procedure's RETURN statement,
            // not a result set. The procedure must return an int, because T-SQL RETURN only
            // carries int values.
            param1.Direction = ParameterDirection.ReturnValue;
            mySQLComm.CommandTimeout = 120;

            // Add the parameters.
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            // The return-value parameter is added after the caller's parameters. Parameter order
            // does not matter to SqlClient for a stored procedure call, because parameters are
            // matched by name.
            mySQLComm.Parameters.Add(param1);

            // Finish the command.
            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                rCNN = null;
                mySQLComm.Connection = null;
                mySQLComm = null;
            }

            mySQLComm2 = null;
            int retValue;
            // A missing return value is reported as 0. To IsClusterIDInCluster,
            // IsFailOverInCluster and ValidateDialableNumber this reads as false. Any non-zero
            // value reads as true, so 2 and -1 both count as true.
            if (param1.Value == DBNull.Value)
                retValue = 0;
            else
                retValue = Conversions.ToInteger(param1.Value);
            return retValue;
        }

        /// <summary>Executes a stored procedure, and returns a Guid</summary>
        /// <param name="vSprocName">Name of the stored procedure</param>
        /// <param name="rCNN">Reference to the sql connection object. The sql connection instance will be closed when the method ends.</param>
        /// <param name="vParameters">Parameter list for the stored procedure</param>
        /// <returns>The Guid return value in all other cases. Guid Empty when the result is DBNull. </returns>
        internal static Guid ExecuteSprocWithGuidReturnValue(string vSprocName, SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            var mySQLComm = new SqlCommand(vSprocName);
            var param1 = new SqlParameter("@RetVal", SqlDbType.UniqueIdentifier);
            // The parameter is typed UniqueIdentifier, but its direction is ReturnValue, which in
            // T-SQL can only carry an int.
            param1.Direction = ParameterDirection.ReturnValue;
            mySQLComm.CommandTimeout = 120;
            // Add the parameters.
            if (vParameters.Length > 0)
            {
                int i;
                var loopTo = (int)(vParameters.Length - 1L);
                for (i = 0; i <= loopTo; i++)
                    mySQLComm.Parameters.Add(vParameters[i]);
            }

            mySQLComm.Parameters.Add(param1);

            // Finish the command.
            var mySQLComm2 = mySQLComm;
            mySQLComm2.Connection = rCNN;
            mySQLComm2.CommandType = CommandType.StoredProcedure;
            rCNN.Open();
            try
            {
                mySQLComm2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception _ex = ex;
                throw _ex;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                    rCNN.Close();
                rCNN = null;
                mySQLComm.Connection = null;
                mySQLComm = null;
            }

            mySQLComm2 = null;
            if (param1.Value == DBNull.Value)
                return Guid.Empty;
            return (Guid)param1.Value;
        }

        ///<summary>
        /// Returns the active base node
        ///</summary>
        ///<param name="ConnStr">connection string
        ///</param>
        ///<returns>media server with active database</returns>
        public static DataTable GetActiveBaseNode(string ConnStr)
        {
            string vSprocName = "proc_GetActiveBaseMediaServersWithComputerName";
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            return ExecuteSproc(vSprocName, ref mySQLConn);
        }

        /// <summary>
        /// Gets the GUID for server computer
        /// </summary>
        /// <param name="vConnectionString">Database connection string</param>
        /// <returns>GUID for the server computer</returns>
        public static Guid GetGuidForServerComputer(string vConnectionString)
        {
            // Only the first matching row is used. If several computers have a name other than
            // 'Not assigned', which one is returned depends on the order the server returns the
            // rows in.
            string vSqlString = "Select * from tblEnterprise_Computer where ComputerName <> 'Not assigned'";
            Guid guid;
            SqlConnection SqlConn = new SqlConnection(vConnectionString);
            DataTable dt = ExecuteText(vSqlString, ref SqlConn);
            if (dt.Rows.Count > 0)
            {
                // The cast throws if Pkey is DBNull or is not a uniqueidentifier.
                guid = (Guid)dt.Rows[0]["Pkey"];
            }
            else
            {
                guid = Guid.Empty;
            }

            return guid;
        }

        ///<summary>
        /// Gets the IP address for medi server
        ///</summary>
        ///<param name="vConnectionString">connection string</param>
        ///<param name="vMediaServerPKey">media server key
        ///</param> <returns>IP address for media and server</returns>
        public static string GetIPAddressForMediaServer(string vConnectionString, Guid vMediaServerPKey)
        {
            string vSprocName = "proc_EnterpriseConfig_GetIndividualNode";
            SqlConnection mySQLConn = new SqlConnection(vConnectionString);
            DataTable dt = ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter(SPROC_PARAM_ID, vMediaServerPKey));
            // This throws IndexOutOfRangeException when no node matches the key, because row 0 is
            // read without checking the row count.
            return Conversions.ToString(dt.Rows[0]["IPAddress"]);
        }

        /// <summary>
        /// Gets the media servers by collector IP address
        /// </summary>
        /// <param name="vConnectionstring">Database connection string</param>
        /// <param name="vIP">IP address</param>
        /// <returns>table of media servers</returns>
        public static DataTable GetAllMediaServerByCollectorIP(string vConnectionstring, string vIP)
        {
            string vSprocName = "proc_GetAllMediaServersByCollectorIP";
            SqlConnection mySQLConn = new SqlConnection(vConnectionstring);
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@IP", vIP));
        }

        public static bool IsServerExistByServerType(string vConnectionString, jaltaRen.Lookup.NodeTypes eServerType)
        {
            jaltaRen.Enterprise.Data.Node objNode;
            int iRows;
            switch (eServerType)
            {
                case jaltaRen.Lookup.NodeTypes.ICP:
                    {
                        objNode = new jaltaRen.Enterprise.Data.ICP3300(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.EXCH:
                    {
                        objNode = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX200:
                    {
                        objNode = new jaltaRen.Enterprise.Data.VoiceSX200(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX2000ACD:
                    {
                        objNode = new jaltaRen.Enterprise.Data.VoiceSX2000ACD(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX2000MiTAI:
                    {
                        objNode = new jaltaRen.Enterprise.Data.VoiceSX2000MiTAI(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX2000UCD:
                    {
                        objNode = new jaltaRen.Enterprise.Data.VoiceSX2000UCD(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX200RT:
                    {
                        objNode = new jaltaRen.Enterprise.Data.VoiceSX200RT(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.WallSignService:
                    {
                        objNode = new jaltaRen.Enterprise.Data.WallSignService(vConnectionString);
                        break;
                    }

                // MSEXCH and MSOpenMedia are both checked through the Exchange data class, the
                // same one used for EXCH.
                case jaltaRen.Lookup.NodeTypes.MSEXCH:
                    {
                        objNode = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.MSOpenMedia:
                    {
                        objNode = new jaltaRen.Enterprise.Data.Exchange(vConnectionString);
                        break;
                    }

                // Node types without a case here, such as TAConfigurationService or DCP6120, throw
                // instead of returning false.
                default:
                    {
                        throw new Exception("Source: jaltaRen.Enterprise.Data.Utility.IsServerExistsByServerType. Error: Server Type not supported " + eServerType.ToString());
                    }
            }

            // The answer is true when getAll returns at least one row of that node type.
            iRows = objNode.getAll().Rows.Count;
            objNode = null;
            if (iRows > 0)
                return true;
            else
                return false;
        }

        public static bool IsServerExistForSiteByServerType(string vConnectionString, jaltaRen.Lookup.NodeTypes eMediaType, Guid vSiteID, Guid vSecurityRole)
        {
            jaltaRen.Enterprise.Data.Site objSite = new jaltaRen.Enterprise.Data.Site(vConnectionString, vSecurityRole);
            DataTable dtMedia = objSite.GetSiteNodes(vSiteID);

            // The filter compares the FKNodeType column with the enum's integer value. The enum
            // values must therefore match the key values stored in the database.
            dtMedia.DefaultView.RowFilter = "FKNodeType=" + Conversions.ToString((int)eMediaType);
            if (dtMedia.DefaultView.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// This method validates if license exist for node type
        /// </summary>
        /// <param name="vConnectionString">Connection string</param>
        /// <param name="eMediaType">Media type</param>
        /// <returns>Return true if license exist</returns>
        public static bool IsLiscenceExist(string vConnectionString, jaltaRen.Lookup.NodeTypes eMediaType)
        {
            jaltaRen.Enterprise.Data.Enterprise obj = new jaltaRen.Enterprise.Data.Enterprise(vConnectionString);
            DataTable dtLiscenseInfo = obj.GetAll();
            int iLiscencedNodeCount = 0;
            // Node types with no case keep a count of 0, so they are reported as unlicensed.
            switch (eMediaType)
            {
                case jaltaRen.Lookup.NodeTypes.VoiceSX200:
                case jaltaRen.Lookup.NodeTypes.VoiceSX2000ACD:
                case jaltaRen.Lookup.NodeTypes.VoiceSX200RT:
                case jaltaRen.Lookup.NodeTypes.VoiceSX2000UCD:
                case jaltaRen.Lookup.NodeTypes.ICP:
                    {
                        // Only the first row of the enterprise table is read, and the table must
                        // contain at least one row. A DBNull licence value makes ToInteger throw.
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMaxVoice"]);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.EXCH:
                    {
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMaxEmail"]);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.MSEXCH:
                    {
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMaxChat"]);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.VoiceSX2000MiTAI:
                case jaltaRen.Lookup.NodeTypes.TAConfigurationService:
                    {
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMaxVoiceMiTAI"]);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.MSOpenMedia:
                    {
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMaxOpenMedia"]);
                        break;
                    }

                case jaltaRen.Lookup.NodeTypes.DCP6120:
                    {
                        iLiscencedNodeCount = Conversions.ToInteger(dtLiscenseInfo.Rows[0]["LicenseMax6120Employees"]);
                        break;
                    }
            }

            // Any positive maximum counts as a licence. The number of nodes already configured is
            // not compared against it.
            if (iLiscencedNodeCount > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds an enterprise computer if it does not exist
        /// </summary>
        /// <param name="sConnectionString">Database connection string</param>
        /// <param name="sComputerName">Computer name</param>
        /// <param name="sIPAddress">IP address</param>
        /// <returns>the returned autonumber, 0 when none</returns>
        public static int AddEnterpriseComputer_IfNotExists(string sConnectionString, string sComputerName, string sIPAddress)
        {
            SqlParameter pComputerName = new SqlParameter("@ComputerName", SqlDbType.NVarChar);
            pComputerName.Value = sComputerName;
            SqlParameter pIPAddress = new SqlParameter("@IPAddress", SqlDbType.NVarChar);
            pIPAddress.Value = sIPAddress;
            var pRetVal = new SqlParameter(SPROC_PARAM_RETURN_AUTONUMBER, SqlDbType.Int);
            pRetVal.Direction = ParameterDirection.Output;
            string vSprocName = "proc_AddEnterpriseComputer_IfNotExists";
            SqlConnection mySQLConn = new SqlConnection(sConnectionString);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, pComputerName, pIPAddress, pRetVal);
            // Zero means the procedure left @AutoNumber null. Callers cannot tell that apart from
            // an autonumber that is really 0.
            if (pRetVal.Value == DBNull.Value)
                return 0;
            else
                return Conversions.ToInteger(pRetVal.Value);
        }

        /// <summary>
        /// Determines if computer name is associated with service.
        /// </summary>
        /// <param name="ServicePkey">service key</param>
        /// <param name="ComputerNamePKey">computer name key</param>
        /// <param name="Connstr">connection string</param>
        public static bool IsComputerNameAssociated(Guid ServicePkey, Guid ComputerNamePKey, string Connstr)
        {
            SqlParameter retExists = new SqlParameter();
            retExists.ParameterName = "@Exists";
            retExists.Direction = ParameterDirection.Output;
            retExists.SqlDbType = SqlDbType.Int;
            string vSprocName = "proc_IsComputerNameAssignedToWBService";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@ComputerNamePKey", ComputerNamePKey), new SqlParameter("@ServicePkey", ServicePkey), retExists);
            // The @Exists output is an int. Any non-zero value converts to true, and 0 converts to
            // false.
            return Conversions.ToBoolean(retExists.Value);
        }

        public static void CreateDefaultWallSignService(string Connstr)
        {
            string vSprocName = "proc_ValidateWallSignExistence";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn);
        }

        public static bool IsVariableUsedByPlan(Guid VariablePKey, string Connstr)
        {
            SqlParameter retExists = new SqlParameter();
            retExists.ParameterName = "@Exists";
            retExists.Direction = ParameterDirection.Output;
            retExists.SqlDbType = SqlDbType.Int;
            string vSprocName = "proc_IsVariableUsedByPlan";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@VariableID", VariablePKey), retExists);
            return Conversions.ToBoolean(retExists.Value);
        }

        public static bool IsMessageUsedByPlan(Guid MessagePKey, string Connstr)
        {
            SqlParameter retExists = new SqlParameter();
            retExists.ParameterName = "@Exists";
            retExists.Direction = ParameterDirection.Output;
            retExists.SqlDbType = SqlDbType.Int;
            string vSprocName = "proc_IsMessageUsedByPlan";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@MessageID", MessagePKey), retExists);
            return Conversions.ToBoolean(retExists.Value);
        }

        public static void UpdateWallSignResponse(int ErrorsInResponding, DateTime ResponseDate, string ComportString, System.Guid SignPKey, int SignReportedAddress, string SignType, System.Guid SiteID, string ConnStr)
        {
            string vSprocName = "proc_InsertUpdateWallSignResponse";
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            // ExecuteSproc is used here only for its side effect. The returned table is discarded.
            ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@ErrorsInResponding", ErrorsInResponding),
            new SqlParameter("@ResponseDate", ResponseDate), new SqlParameter("@ComportString", ComportString),
            new SqlParameter("@SignPkey", SignPKey), new SqlParameter("@SignReportedAddress", SignReportedAddress),
            new SqlParameter("@SignType", SignType), new SqlParameter("@SitePkey", SiteID));
        }

        public static void UpdateWallSignDBLoaded(System.Guid SiteID, DateTime DateDBLoaded, string LastLoadStatus, string ConnStr)
        {
            string vSprocName = "proc_UpdateSiteWallboarderDBLoaded";
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@DateLoaded", DateDBLoaded),
            new SqlParameter("@LastLoadStatus", LastLoadStatus),
            new SqlParameter("@SitePkey", SiteID));
        }

        public static void UpdateWallSignComportStatus(System.Guid SignID, bool ComportOK, string ComportString, string Connstr)
        {
            string vSprocName = "proc_updateWallSignComportStatus";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@SignID", SignID), new SqlParameter("@ComportOK", ComportOK),
            new SqlParameter("@ComportString", ComportString));
        }

        public static DataTable GetSignGroupsNotLinkedToAPlanBySite(System.Guid SitePkey, string Connstr)
        {
            string vSprocName = "proc_getSignGroupsNotLinkedToPlanBySite";
            SqlConnection mySQLConn = new SqlConnection(Connstr);
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@SitePKey", SitePkey));
        }

        public static bool DoesWallBoardServiceExistsForSite(System.Guid SiteID, string SqlConnectionString)
        {
            jaltaRen.WallBoard.Data.WallSignService oWS = new jaltaRen.WallBoard.Data.WallSignService(SqlConnectionString);
            // True as soon as GetIndividual returns at least one row for the site.
            if (oWS.GetIndividual(SiteID).Rows.Count == 0)
                return false;
            else
                return true;
        }

        public static System.Guid GetSiteIDForServiceByComputerName(string ComputerName, string DbConnStr)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = "@SiteID";
            param.Direction = ParameterDirection.Output;
            param.SqlDbType = SqlDbType.UniqueIdentifier;
            string vSprocName = "proc_getWallboardSiteIDbyComputerName";
            SqlConnection mySQLConn = new SqlConnection(DbConnStr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@CompName", ComputerName), param);
            if (param.Value == (object)DBNull.Value)
                return Guid.Empty;
            return (Guid)param.Value;
        }

        public static bool ValidateComportNotInUseForComputer(int Comport, System.Guid ComputerNamePkey, System.Guid DevicePkey, string ConnStr, System.Guid SignGroup)
        {
            SqlParameter param = new SqlParameter();
            param.Direction = ParameterDirection.Output;
            param.SqlDbType = SqlDbType.Bit;
            param.ParameterName = "@Valid";
            SqlConnection mySQLConn;
            // A Guid.Empty sign group means the COM port is checked for a media server device, not
            // for a wall sign.
            if (SignGroup.Equals(System.Guid.Empty))
            {
                string vSprocName = "proc_ValidateMediaServerComport";
                mySQLConn = new SqlConnection(ConnStr);
                // @IsWallSignBeingValidated is 0 on this path, and @SignGroup is not sent at all.
                // The procedure therefore has to give @SignGroup a default.
                ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@Comport", Comport), new SqlParameter("@ComputerID", ComputerNamePkey), new SqlParameter("@DevicePkey", DevicePkey), new SqlParameter("@IsWallSignBeingValidated", System.Math.Abs(0)), param);
            }
            else
            {
                string vSprocName = "proc_ValidateMediaServerComport";
                mySQLConn = new SqlConnection(ConnStr);
                // System.Math.Abs(-1) gives 1, so this path sends @IsWallSignBeingValidated = 1 together
                // with the sign group. The two calls differ only in that flag and the extra
                // @SignGroup parameter.
                ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@Comport", Comport), new SqlParameter("@ComputerID", ComputerNamePkey), new SqlParameter("@DevicePkey", DevicePkey), new SqlParameter("@IsWallSignBeingValidated", System.Math.Abs(-1)), new SqlParameter("@SignGroup", SignGroup), param);
            }

            // ToBoolean maps the bit output to true or false. A DBNull output converts to false.
            return Conversions.ToBoolean(param.Value);
        }

        public static bool ValidateUniquePortNumberForMediaServerForComputer(int IPPort, System.Guid ComputerNamePkey, int DevicePkey, string ConnStr)
        {
            SqlParameter param = new SqlParameter();
            param.Direction = ParameterDirection.Output;
            param.SqlDbType = SqlDbType.Bit;
            param.ParameterName = "@Valid";
            string vSprocName = "proc_ValidateIPPortForMediaServerForComputer";
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            ExecuteSprocNoReturn(vSprocName, ref mySQLConn, new SqlParameter("@ComputerID", ComputerNamePkey), new SqlParameter("@DevicePkey", DevicePkey), new SqlParameter("@IPPort", IPPort), param);
            return Conversions.ToBoolean(param.Value);
        }

        /// <summary>
        /// Updates the device names
        /// </summary>
        /// <param name="iFKDevice">device type</param>
        /// <param name="iPattern">naming pattern</param>
        /// <param name="ConnStr">database connection string</param>
        /// <returns>number of rows affected</returns>
        public static int UpdateDeviceNames(int iFKDevice, int iPattern, string ConnStr)
        {
            string vSprocName = "legacy_proc_Config_UpdateDeviceNames";
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            return ExecuteSprocRowsAffected(vSprocName, ref mySQLConn, new SqlParameter("@DeviceType", iFKDevice), new SqlParameter("@Pattern", iPattern));
        }

        /// <summary>
        /// Adds a cluster name if doesn't exist
        /// </summary>
        /// <param name="sClusterName">cluster name</param>
        /// <param name="ConnStr">database connection string</param>
        /// <returns>cluster name ID</returns>
        public static Guid AddClusterName(string sClusterName, string ConnStr)
        {
            string vSprocName = "proc_AddClusterName";
            Guid pKey;
            DataTable dt;
            SqlConnection mySQLConn = new SqlConnection(ConnStr);
            dt = ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@ClusterName", sClusterName));
            // ExecuteSproc always returns a table. If the procedure returns no rows, Guid.Empty
            // is returned.
            if (dt is object && dt.Rows.Count > 0)
            {
                // When the procedure returns a row whose pkey is DBNull, Guid.Empty is returned.
                // IIf evaluates both branches.
                pKey = (Guid)Interaction.IIf(dt.Rows[0]["pkey"] == DBNull.Value, Guid.Empty, RuntimeHelpers.GetObjectValue(dt.Rows[0]["pkey"]));
            }
            else
            {
                pKey = Guid.Empty;
            }

            return pKey;
        }

        /// <summary>Returns all fail over database</summary>
        /// <param name="vConnectionString">Connection string</param>
        /// <returns>DataTable containing the failovers</returns>
        public static DataTable GetAllFailOverMediaServers(string vConnectionString)
        {
            string vSprocName = "proc_GetAllFailOverMediaServers";
            SqlConnection cnn = new SqlConnection(vConnectionString);
            return ExecuteSproc(vSprocName, ref cnn);
        }

        /// <summary>Gets all the media severs on the same cluster name</summary>
        /// <param name="pKeys">catenated pkeys</param>
        /// <param name="ConnString">database connection string</param>
        /// <returns>data table with the clusters</returns>
        public static DataTable SelectedMediasOnSameCluster(string pKeys, string ConnString)
        {
            string vSprocName = "proc_DuplicateClusterName";
            SqlConnection mySQLConn = new SqlConnection(ConnString);
            // pKeys is passed as one concatenated string. Its separator and format have to match
            // what the procedure parses.
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@pKeys", pKeys));
        }

        /// <summary>
        /// Determines if the cluster ID is not equal to the node id.
        /// </summary>
        /// <param name="clusterID">cluster ID</param>
        /// <param name="clusterNameKey">cluster name key</param>
        /// <param name="node">Node ID</param>
        /// <param name="ConnString">Connection string</param>
        /// <returns>True or false.</returns>
        public static bool IsClusterIDInCluster(string clusterID, System.Guid clusterNameKey, System.Guid node, string ConnString)
        {
            bool retVal;
            // An empty cluster ID or an empty cluster name key returns false without contacting
            // the database.
            if (string.IsNullOrEmpty(clusterID) || clusterNameKey == Guid.Empty)
            {
                retVal = false;
            }
            else
            {
                retVal = Convert.ToBoolean(ExecuteSprocWithReturnValue("proc_IsClusterIdInCluster", new SqlConnection(ConnString), new SqlParameter("@clusterId", clusterID), new SqlParameter("@clusterNameKey", clusterNameKey), new SqlParameter("@node", node)));
            }

            return retVal;
        }

        /// <summary>
        /// Determines if the failover pkey is part of the clustername.
        /// </summary>
        /// <param name="clusterNameKey">cluster name key</param>
        /// <param name="failOverNode">failOver Node ID</param>
        /// <param name="ConnString">Connection string</param>
        /// <returns>True or false.</returns>
        public static bool IsFailOverInCluster(Guid clusterNameKey, Guid failOverNode, string ConnString)
        {
            bool retVal;
            // A node with no failover, meaning Guid.Empty, is treated as being in any cluster, so
            // the check passes without a database call.
            if (failOverNode == Guid.Empty)
            {
                retVal = true;
            }
            else
            {
                retVal = Convert.ToBoolean(ExecuteSprocWithReturnValue("proc_IsFailOverInCluster", new SqlConnection(ConnString), new SqlParameter("@clusterNameKey", clusterNameKey), new SqlParameter("@failOverNode", failOverNode)));
            }

            return retVal;
        }

        /// <summary>
        /// Returns a list of devices that are affected by a change of Cluster Name.
        /// The list that is filled contains pkeys of the devices that would be affected.
        /// If all the devices are affected, the pkeys value will be an empty string.
        /// </summary>
        /// <param name="NodeID">Device pkey</param>
        /// <param name="clusterNameKey">cluster name key</param>
        /// <param name="ConnString">Connection string</param>
        /// <returns>Data table.</returns>
        public static DataTable ValidateClusterNameChange(Guid NodeID, Guid clusterNameKey, string ConnString)
        {
            string vSprocName = "proc_ValidateClusterNameChange";
            SqlConnection mySQLConn = new SqlConnection(ConnString);
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@NodeID", NodeID), new SqlParameter("@ClusterKey", clusterNameKey));
        }

        /// <summary>
        /// Validates that the Dialable Number is unique
        /// </summary>
        /// <param name="dialableNumber">Dialble number</param>
        /// <param name="pKey">unique device id</param>
        /// <param name="ConnString">connection string</param>
        /// <returns>Returns false if the dialable number is not unique in the database and true if it is unique</returns>
        public static bool ValidateDialableNumber(string dialableNumber, Guid pKey, string ConnString)
        {
            return Convert.ToBoolean(ExecuteSprocWithReturnValue("proc_ValidateDialableNumber", new SqlConnection(ConnString), new SqlParameter("@dialableNumber", dialableNumber), new SqlParameter("@node", pKey)));
        }

        /// <summary>
        /// get all the cluster names
        /// </summary>
        /// <param name="ConnString">database connection string</param>
        /// <returns>The cluster names are returned as a datatable</returns>
        public static DataTable getAllClusterNames(string ConnString)
        {
            string vSprocName = "proc_GetAllClusterNames";
            SqlConnection mySQLConn = new SqlConnection(ConnString);
            return ExecuteSproc(vSprocName, ref mySQLConn);
        }

        /// <summary>
        /// get the home back media servers for a node from the database
        /// </summary>
        /// <param name="ConnString">database connection string</param>
        /// <param name="node">node ID</param>
        /// <returns>data table with the home back media servers</returns>
        public static DataTable GetHomeBackMedias(string ConnString, Guid node)
        {
            string vSprocName = "proc_GetAllHomeBackMedias";
            SqlConnection mySQLConn = new SqlConnection(ConnString);
            return ExecuteSproc(vSprocName, ref mySQLConn, new SqlParameter("@node", node));
        }

        /// <summary>
        /// get the next base node id
        /// </summary>
        /// <param name="ConnString">connection string</param>
        /// <returns>next base node ID</returns>
        public static int GetHighestNodeID(string ConnString)
        {
            // The result is the procedure's RETURN value, and 0 when it returns nothing.
            return ExecuteSprocWithReturnValue("proc_GetHighestNodeID", new SqlConnection(ConnString));
        }
    }
}
