using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace jaltaRen.DataAccess.Commands.Configuration
{
	/// <summary>
	/// Represents the proc_GetProfileDataForProfile stored procedure.
	/// </summary>
	public class proc_GetProfileDataForProfile
	{

		#region Constructors

		///<overloads>Initializes a new instance of the proc_GetProfileDataForProfile type.</overloads>
		/// <summary>
		/// Initializes a new instance of the proc_GetProfileDataForProfile type.
		/// </summary>
		public proc_GetProfileDataForProfile() : this(ConnectionUtilty.GetConnectionString()) {
		}
		
        /// <summary>
        /// The ConnectionString used whe connecting to the database.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until an execute method sets it; ExecuteReader never changes it.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Zero until a return code is read; it is left unchanged when the procedure returns no
        /// value.
        /// </summary>
        protected int _returnValue;
        protected bool _fKProfileSet = false;		
		protected SqlGuid _fKProfile = SqlGuid.Null;

		/// <summary>
		/// Initializes a new instance of the proc_GetProfileDataForProfile type.
		/// </summary>
        /// <param name="connectionString">The connection string used to connect to the database.</param>
        public proc_GetProfileDataForProfile(string connectionString)
        {
            // No check is made here; a null or empty string fails only when the connection is
            // opened.
            this.ConnectionString = connectionString;
        }

		#endregion Constructors

		#region Public Properties
		
		/// <summary>
		/// Gets or Sets the ConnectionString used when connecting to the database.
		/// </summary>
		public string ConnectionString
		{
            get
            {
                return this._connectionString;
            }
            set
            {
                this._connectionString = value;
            }
		}

        public int ReturnValue
        {
            get
            {
                return this._returnValue;
            }
        }
		
		public int RecordsAffected
		{
            get
            {
                return this._recordsAffected;
            }
		}	
		
		/// <summary>
		/// Gets or sets the value of the @FKProfile parameter.
		/// </summary>
		public SqlGuid PIn_FKProfile
		{
			set
			{
				this._fKProfile = value;
				// Records that the caller chose a value, even SqlGuid.Null, so the execute methods
				// send it rather than leaving the procedure default.
				this._fKProfileSet = true;
			}
			get
			{
				return this._fKProfile;
			}
		}

		#endregion Public Properties							 

		#region Execute
	
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure and returns an SqlDataReader.
		/// </summary>
		/// <returns>An SqlDataReader that can be used to iterate through the rows retrieved.</returns>
		public virtual SqlDataReader ExecuteReader()
		{
            SqlDataReader rdr = null;
		    SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_GetProfileDataForProfile]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prmRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prmRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter prmFKProfile = cmd.Parameters.Add("@FKProfile", SqlDbType.UniqueIdentifier);
                prmFKProfile.Direction = ParameterDirection.Input;

                // Check if value was updated or is the default value. If it is the db sproc default value then don't send
                if (this._fKProfileSet || !this.PIn_FKProfile.IsNull)
                {
                    prmFKProfile.Value = this.PIn_FKProfile;
                }

                conn.Open();
                // CloseConnection ties the connection's lifetime to the returned reader: the
                // caller must close or dispose the reader, or the connection stays open. The
                // connection is disposed here only when no reader is returned.
                rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // For a ReturnValue parameter the value is normally only populated after the
                // reader is closed, so ReturnValue may keep its previous value here; callers
                // should not rely on it from this method.
                if (prmRETURN_VALUE.Value != null && prmRETURN_VALUE.Value != System.DBNull.Value)
                    this._returnValue = (int) prmRETURN_VALUE.Value;
			}
			finally
			{
                // The connection is disposed only when no reader was returned; disposing it
                // otherwise would close the reader before the caller can read it.
                if (rdr == null)
                {
                    conn.Dispose();
                }
                cmd.Dispose();
			}
			return rdr;
		}
		
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure and returns a DataSet.
		/// </summary>
		/// <returns>A DataSet.</returns>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
		    
		    SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_GetProfileDataForProfile]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prmRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prmRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter prmFKProfile = cmd.Parameters.Add("@FKProfile", SqlDbType.UniqueIdentifier);
                prmFKProfile.Direction = ParameterDirection.Input;

                // Check if value was updated or is the default value. If it is the db sproc default value then don't send
                if (this._fKProfileSet || !this.PIn_FKProfile.IsNull)
                {
                    prmFKProfile.Value = this.PIn_FKProfile;
                }

                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
                // Counts rows in the first result table only; further result sets are filled but
                // not counted. With no result set at all the count is 0.
                if (ds.Tables.Count > 0)
                {
                    this._recordsAffected = ds.Tables[0].Rows.Count;
                }
                else
                {
                    this._recordsAffected = 0;
                }
                if (prmRETURN_VALUE.Value != null && prmRETURN_VALUE.Value != System.DBNull.Value)
                    this._returnValue = (int) prmRETURN_VALUE.Value;
			}
			finally
			{
				// The connection is closed and disposed even when Open or Fill throws, so no
				// connection leaks on failure.
				if ( conn.State == ConnectionState.Open )
				{
					conn.Close();	
				}
                conn.Dispose();
                cmd.Dispose();
			}
			return ds;
		}
		
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure with the specified connection string and returns an SqlDataReader.
		/// </summary>
		/// <returns>An SqlDataReader that can be used to iterate through the rows retrieved.</returns>
		public static SqlDataReader ExecuteReader(string connectionString,SqlGuid fKProfile)
		{
			// The parameterless constructor first loads the default connection string, which is
			// then overwritten by the one passed in.
			proc_GetProfileDataForProfile cmd = new proc_GetProfileDataForProfile();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKProfile = fKProfile;
            return cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure with the specified connection string and returns a DataSet.
		/// </summary>
		/// <returns>A DataSet.</returns>
		public static DataSet ExecuteDataSet(string connectionString,SqlGuid fKProfile)
		{
			proc_GetProfileDataForProfile cmd = new proc_GetProfileDataForProfile();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKProfile = fKProfile;
			return cmd.ExecuteDataSet();
		}
		
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure and populates a DataSet table with the specified name.
		/// </summary>
        /// <param name="ds">The DataSet to fill.</param>
		public virtual void FillDataSet(DataSet ds , string tableName)
		{
            if(ds == null)
            {
                // The text passed is used as the parameter name of the exception.
                throw new System.ArgumentNullException("ds is null");
            }
			if(tableName == null || tableName.Length == 0)
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_GetProfileDataForProfile]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prmRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prmRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                SqlParameter prmFKProfile = cmd.Parameters.Add("@FKProfile", SqlDbType.UniqueIdentifier);
                prmFKProfile.Direction = ParameterDirection.Input;
                // Check if value was updated or is the default value. If it is the db sproc default value then don't send
                if (this._fKProfileSet || !this.PIn_FKProfile.IsNull)
                {
                    prmFKProfile.Value = this.PIn_FKProfile;
                }
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill adds rows to an existing table of this name, or creates it, so repeated
                // calls on the same DataSet accumulate rows.
                da.Fill(ds, tableName);
                // Counts the rows of the table named tableName, even when the caller passes a
                // DataSet that already holds other tables.
                if (ds.Tables.Contains(tableName))
                {
                    this._recordsAffected = ds.Tables[tableName].Rows.Count;
                }
                else
                {
                    this._recordsAffected = 0;
                }
                if (prmRETURN_VALUE.Value != null && prmRETURN_VALUE.Value != System.DBNull.Value)
                    this._returnValue = (int) prmRETURN_VALUE.Value;
            }
            finally
            {
                if ( conn.State == ConnectionState.Open )
                {
                    conn.Close();	
                }
                conn.Dispose();
                cmd.Dispose();
            }
		}

		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure and returns an Typed collection of proc_GetProfileDataForProfileRow.
		/// </summary>
		/// <returns>An proc_GetProfileDataForProfileRowCollection.</returns>
		public virtual proc_GetProfileDataForProfileRowCollection Execute()
		{
			proc_GetProfileDataForProfileRowCollection _coll = new proc_GetProfileDataForProfileRowCollection();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_GetProfileDataForProfile]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter prmRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                prmRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                

                SqlParameter prmFKProfile = cmd.Parameters.Add("@FKProfile", SqlDbType.UniqueIdentifier);
                prmFKProfile.Direction = ParameterDirection.Input;

                // Check if value was updated or is the default value. If it is the db sproc default value then don't send
                if (this._fKProfileSet || !this.PIn_FKProfile.IsNull)
                {
                    prmFKProfile.Value = this.PIn_FKProfile;
                }

                conn.Open();
                // No CommandBehavior here: the connection is closed by the outer finally, not by
                // the reader.
                SqlDataReader rdr = cmd.ExecuteReader();
                try
                {
                    while(rdr.Read())
                    {
                        proc_GetProfileDataForProfileRow row = new proc_GetProfileDataForProfileRow(rdr);
                        _coll.Add(row);
                    }
                }
        	    finally
			    {
				    // Guards against closing twice if the reader was already closed; in that case
				    // RecordsAffected is not updated.
				    if (!rdr.IsClosed)
				    {
					    rdr.Close();
					    // Read after Close, when RecordsAffected is final. For a plain SELECT this
					    // is typically -1 rather than the row count, unlike the DataSet methods.
					    this._recordsAffected = rdr.RecordsAffected;
				    }
			    }
                // The return value is read only after the reader is closed, which is when output
                // and return parameters become available.
                if (prmRETURN_VALUE.Value != null && prmRETURN_VALUE.Value != System.DBNull.Value)
                    this._returnValue = (int) prmRETURN_VALUE.Value;
            }
            finally
            {
                if ( conn.State == ConnectionState.Open )
                {
                    conn.Close();	
                }
                conn.Dispose();
                cmd.Dispose();
            }
			return _coll;
		}
		
		/// <summary>
		/// Executes the proc_GetProfileDataForProfile stored procedure with the specified connection string and returns a Typed collection of proc_GetProfileDataForProfileRow.
		/// </summary>
		/// <returns>An proc_GetProfileDataForProfileRowCollection.</returns>
		public static proc_GetProfileDataForProfileRowCollection Execute(string connectionString,SqlGuid fKProfile)
		{
			proc_GetProfileDataForProfile cmd = new proc_GetProfileDataForProfile();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKProfile = fKProfile;
			return cmd.Execute();
		}

		#endregion Execute
    }
}
