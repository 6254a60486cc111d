using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Communications 
{
	/// <summary>
	/// Command wrapper for the service registration stored procedure. Each property records whether
	/// the caller assigned it, so Execute can tell "never set" apart from "set to null".
	/// </summary>
	public class usp_InsertUpdatetblServiceRegistration
	{
		//The following constructors are for use by the users to instantiate the class
		public usp_InsertUpdatetblServiceRegistration()
			: this(ConnectionUtilty.GetConnectionString())
		{ 
		}
		/// <summary>
		/// The default constructor takes its connection string from ConnectionUtilty. This overload
		/// uses the caller's string as given.
		/// </summary>
		public usp_InsertUpdatetblServiceRegistration(string connectionString) 
		{
			ConnectionString = connectionString;
		}

		//The data items used to build the SQL statement
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until Execute runs. ExecuteNonQuery can also return -1 if the procedure
		/// suppresses row counts.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlString _serviceIdentifier = SqlString.Null;
		protected SqlString _listeningUri = SqlString.Null;
		protected SqlBoolean _isListening = SqlBoolean.Null;
		protected SqlBoolean _isUserService = SqlBoolean.Null;

		//The data members used to build the SQL statement
		protected int _returnValue = 0;
		/// <summary>
		/// A set flag is turned on by the setter even when the value is null. That makes the
		/// parameter carry an explicit NULL instead of being left out.
		/// </summary>
		protected bool _serviceIdentifierSet;
		protected bool _listeningUriSet;
		protected bool _isListeningSet;
		protected bool _isUserServiceSet;

		//The properties required to execute the stored procedure
		public string ConnectionString
		{
			get{ return _connectionString; }
			// Not checked here. An empty or bad string only fails when the SqlConnection is opened
			// in Execute.
			set{ _connectionString = value; }
		}
		public int ReturnValue
		{
			// Stays 0 when the procedure returns no value or returns null.
			get{ return _returnValue; }
		}
		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}
		public SqlString PIn_ServiceIdentifier
		{
			set
			{
				_serviceIdentifier = value;
				_serviceIdentifierSet = true;
			}
			get{ return _serviceIdentifier; }
		}   
		public SqlString PIn_ListeningUri
		{
			set
			{
				_listeningUri = value;
				_listeningUriSet = true;
			}
			get{ return _listeningUri; }
		}   
		public SqlBoolean PIn_IsListening
		{
			set
			{
				_isListening = value;
				_isListeningSet = true;
			}
			get{ return _isListening; }
		}   
		public SqlBoolean PIn_IsUserService
		{
			set
			{
				_isUserService = value;
				_isUserServiceSet = true;
			}
			get{ return _isUserService; }
		}   

		//Builds the SQL statement and sends it to the SQL server
		// specified in the connection string
		// For each set option a parameter will be created and added to the SQL cmd object
		// If an option is not set, it will not be referred to in the SQL execution by the server
		public virtual void Execute()
		{
			//Create the command object
			SqlCommand cmd = new SqlCommand();
			// Opening and all command work happen inside the try, so the finally block always
			// disposes both objects, even after a failure.
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[usp_InsertUpdatetblServiceRegistration]";
				cmd.CommandType = CommandType.StoredProcedure;
        
				//RETURN_VALUE parameter
				SqlParameter prm_RETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
        
				//Create the PIn_ServiceIdentifier parameter
				SqlParameter prm_PIn_ServiceIdentifier = cmd.Parameters.Add("@ServiceIdentifier", SqlDbType.NVarChar);
				prm_PIn_ServiceIdentifier.Direction = ParameterDirection.Input;
				// Size 255 matches the procedure's nvarchar length. A longer value is rejected by
				// the server rather than cut short here.
				prm_PIn_ServiceIdentifier.Size = 255;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_serviceIdentifierSet || !PIn_ServiceIdentifier.IsNull)
					prm_PIn_ServiceIdentifier.Value = PIn_ServiceIdentifier;
        
				//Create the PIn_ListeningUri parameter
				SqlParameter prm_PIn_ListeningUri = cmd.Parameters.Add("@ListeningUri", SqlDbType.NVarChar);
				prm_PIn_ListeningUri.Direction = ParameterDirection.Input;
				prm_PIn_ListeningUri.Size = 255;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_listeningUriSet || !PIn_ListeningUri.IsNull)
					prm_PIn_ListeningUri.Value = PIn_ListeningUri;
        
				//Create the PIn_IsListening parameter
				SqlParameter prm_PIn_IsListening = cmd.Parameters.Add("@IsListening", SqlDbType.Bit);
				prm_PIn_IsListening.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_isListeningSet || !PIn_IsListening.IsNull)
					prm_PIn_IsListening.Value = PIn_IsListening;
        
				//Create the PIn_IsUserService parameter
				SqlParameter prm_PIn_IsUserService = cmd.Parameters.Add("@IsUserService", SqlDbType.Bit);
				prm_PIn_IsUserService.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_isUserServiceSet || !PIn_IsUserService.IsNull)
					prm_PIn_IsUserService.Value = PIn_IsUserService;
        
				//Execute the command
				cn.Open();
				// The call runs in an explicit transaction. If ExecuteNonQuery throws, Commit is
				// skipped and closing the connection rolls the work back.
				SqlTransaction tr = cn.BeginTransaction();
				cmd.Transaction = tr;
				_recordsAffected = cmd.ExecuteNonQuery();
				tr.Commit();
        
				//Get the returnValue
				if (prm_RETURN_VALUE.Value != null)
				{
					// The output value is read only after Commit. A database NULL leaves
					// _returnValue unchanged.
					if (prm_RETURN_VALUE.Value != DBNull.Value)
						_returnValue = (int)prm_RETURN_VALUE.Value;
				}
			}
			finally
			{
				if (cn.State == ConnectionState.Open) 
					cn.Close();
				cn.Dispose();
				cmd.Dispose();            
			}
		}

		// Provides an easier to use static method for program writers.
		public static void Execute(string connectionString, SqlString serviceIdentifier, SqlString listeningUri, SqlBoolean isListening, SqlBoolean isUserService)
		{
			//Setup the CMD object
			usp_InsertUpdatetblServiceRegistration cmd = new usp_InsertUpdatetblServiceRegistration();
			// This overwrites the connection string the default constructor just read from
			// ConnectionUtilty.
			cmd.ConnectionString = connectionString;
			// Every argument goes through its setter, so all parameters are sent. A null argument
			// reaches the procedure as NULL, not as its default.
			cmd.PIn_ServiceIdentifier = serviceIdentifier;	//Could be null
			cmd.PIn_ListeningUri = listeningUri;	//Could be null
			cmd.PIn_IsListening = isListening;	//Could be null
			cmd.PIn_IsUserService = isUserService;	//Could be null
			//Execute the command
			cmd.Execute();
		}
	}
}
