using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Communications 
{
	/// <summary>
	/// Command wrapper for the subscription stored procedure. Unassigned null properties are left
	/// out of the call, so the procedure's defaults apply.
	/// </summary>
	public class proc_InsertUpdatetblSubscriptions
	{
		//The following constructors are for use by the users to instantiate the class
		public proc_InsertUpdatetblSubscriptions()
			: this(ConnectionUtilty.GetConnectionString())
		{ 
		}
		public proc_InsertUpdatetblSubscriptions(string connectionString) 
		{
			ConnectionString = connectionString;
		}

		//The data items used to build the SQL statement
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until Execute runs. ExecuteNonQuery can also return -1 when row counts are
		/// suppressed.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _subscriptionID = SqlGuid.Null;
		protected SqlString _eventName = SqlString.Null;
		protected SqlString _deliveryMode = SqlString.Null;
		protected SqlString _endTo = SqlString.Null;
		protected SqlDateTime _created = SqlDateTime.Null;
		protected SqlDateTime _expires = SqlDateTime.Null;
		protected SqlString _filterExpression = SqlString.Null;

		//The data members used to build the SQL statement
		protected int _returnValue = 0;
		/// <summary>
		/// Set by the setter even for a null value. The parameter is then sent as an explicit NULL.
		/// </summary>
		protected bool _subscriptionIDSet;
		protected bool _eventNameSet;
		protected bool _deliveryModeSet;
		protected bool _endToSet;
		protected bool _createdSet;
		protected bool _expiresSet;
		protected bool _filterExpressionSet;

		//The properties required to execute the stored procedure
		public string ConnectionString
		{
			get{ return _connectionString; }
			set{ _connectionString = value; }
		}
		public int ReturnValue
		{
			get{ return _returnValue; }
		}
		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}
		public SqlGuid PIn_SubscriptionID
		{
			set
			{
				_subscriptionID = value;
				_subscriptionIDSet = true;
			}
			get{ return _subscriptionID; }
		}   
		public SqlString PIn_EventName
		{
			set
			{
				_eventName = value;
				_eventNameSet = true;
			}
			get{ return _eventName; }
		}   
		public SqlString PIn_DeliveryMode
		{
			set
			{
				_deliveryMode = value;
				_deliveryModeSet = true;
			}
			get{ return _deliveryMode; }
		}   
		public SqlString PIn_EndTo
		{
			set
			{
				_endTo = value;
				_endToSet = true;
			}
			get{ return _endTo; }
		}   
		public SqlDateTime PIn_Created
		{
			set
			{
				_created = value;
				_createdSet = true;
			}
			get{ return _created; }
		}   
		public SqlDateTime PIn_Expires
		{
			set
			{
				_expires = value;
				_expiresSet = true;
			}
			get{ return _expires; }
		}   
		public SqlString PIn_FilterExpression
		{
			set
			{
				_filterExpression = value;
				_filterExpressionSet = true;
			}
			get{ return _filterExpression; }
		}   

		//Builds the SQL statement and sends it to the SQL server
		// specified in the connection string
		// For each set option a parameter will be created and added to the SQL cmd object
		// If an option is not set, it will not be referred to in the SQL execution by the server
		public virtual void Execute()
		{
			//Create the command object
			SqlCommand cmd = new SqlCommand();
			// The try covers opening and executing, so the finally block always releases the
			// connection and the command.
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_InsertUpdatetblSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;
        
				//RETURN_VALUE parameter
				SqlParameter prm_RETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_RETURN_VALUE.Direction = ParameterDirection.ReturnValue;
        
				//Create the PIn_SubscriptionID parameter
				SqlParameter prm_PIn_SubscriptionID = cmd.Parameters.Add("@SubscriptionID", SqlDbType.UniqueIdentifier);
				prm_PIn_SubscriptionID.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_subscriptionIDSet || !PIn_SubscriptionID.IsNull)
					prm_PIn_SubscriptionID.Value = PIn_SubscriptionID;
        
				//Create the PIn_EventName parameter
				SqlParameter prm_PIn_EventName = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
				prm_PIn_EventName.Direction = ParameterDirection.Input;
				// @EventName is sized to 225 characters. Longer values are rejected by the server.
				prm_PIn_EventName.Size = 225;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_eventNameSet || !PIn_EventName.IsNull)
					prm_PIn_EventName.Value = PIn_EventName;
        
				//Create the PIn_DeliveryMode parameter
				SqlParameter prm_PIn_DeliveryMode = cmd.Parameters.Add("@DeliveryMode", SqlDbType.NVarChar);
				prm_PIn_DeliveryMode.Direction = ParameterDirection.Input;
				prm_PIn_DeliveryMode.Size = 255;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_deliveryModeSet || !PIn_DeliveryMode.IsNull)
					prm_PIn_DeliveryMode.Value = PIn_DeliveryMode;
        
				//Create the PIn_EndTo parameter
				SqlParameter prm_PIn_EndTo = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				prm_PIn_EndTo.Direction = ParameterDirection.Input;
				// @EndTo is sized to 225 characters, not 255 like @DeliveryMode and
				// @FilterExpression.
				prm_PIn_EndTo.Size = 225;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_endToSet || !PIn_EndTo.IsNull)
					prm_PIn_EndTo.Value = PIn_EndTo;
        
				//Create the PIn_Created parameter
				SqlParameter prm_PIn_Created = cmd.Parameters.Add("@Created", SqlDbType.DateTime);
				prm_PIn_Created.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_createdSet || !PIn_Created.IsNull)
					prm_PIn_Created.Value = PIn_Created;
        
				//Create the PIn_Expires parameter
				SqlParameter prm_PIn_Expires = cmd.Parameters.Add("@Expires", SqlDbType.DateTime);
				prm_PIn_Expires.Direction = ParameterDirection.Input;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_expiresSet || !PIn_Expires.IsNull)
					prm_PIn_Expires.Value = PIn_Expires;
        
				//Create the PIn_FilterExpression parameter
				SqlParameter prm_PIn_FilterExpression = cmd.Parameters.Add("@FilterExpression", SqlDbType.NVarChar);
				prm_PIn_FilterExpression.Direction = ParameterDirection.Input;
				prm_PIn_FilterExpression.Size = 255;
				//if this item is set or the value is not null, use the value otherwise use the default 
				if (_filterExpressionSet || !PIn_FilterExpression.IsNull)
					prm_PIn_FilterExpression.Value = PIn_FilterExpression;
        
				//Execute the command
				cn.Open();
				// The call runs in an explicit transaction. An exception skips Commit, and closing
				// the connection rolls the work back.
				SqlTransaction tr = cn.BeginTransaction();
				cmd.Transaction = tr;
				_recordsAffected = cmd.ExecuteNonQuery();
				tr.Commit();
        
				//Get the returnValue
				if (prm_RETURN_VALUE.Value != null)
				{
					// A database NULL leaves _returnValue at 0.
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

		/// <summary>
		/// Builds a readable exec line from the current property values. Null values appear as the
		/// text Null inside the quotes, and unset parameters are still listed, even though Execute
		/// leaves them out.
		/// </summary>
		public override string ToString()
		{
			StringBuilder prfrSb = new StringBuilder("exec [dbo].[proc_InsertUpdatetblSubscriptions]");
			prfrSb.Append(string.Format(" '{0}' ,", PIn_SubscriptionID));
			prfrSb.Append(string.Format(" '{0}' ,", PIn_EventName));
			prfrSb.Append(string.Format(" '{0}' ,", PIn_DeliveryMode));
			prfrSb.Append(string.Format(" '{0}' ,", PIn_EndTo));
			prfrSb.Append(string.Format(" '{0}' ,", PIn_Created));
			prfrSb.Append(string.Format(" '{0}' ,", PIn_Expires));
			// The last value has no trailing comma, so the argument list closes cleanly.
			prfrSb.Append(string.Format(" '{0}' ", PIn_FilterExpression));
			return prfrSb.ToString();
		}

		// Provides an easier to use static method for program writers.
		public static void Execute(string connectionString, SqlGuid subscriptionID, SqlString eventName, SqlString deliveryMode, SqlString endTo, SqlDateTime created, SqlDateTime expires, SqlString filterExpression)
		{
			//Setup the CMD object
			proc_InsertUpdatetblSubscriptions cmd = new proc_InsertUpdatetblSubscriptions();
			// This replaces the connection string the default constructor read from
			// ConnectionUtilty.
			cmd.ConnectionString = connectionString;
			// Every argument passes through its setter, so all seven parameters are sent, with
			// nulls as explicit NULL.
			cmd.PIn_SubscriptionID = subscriptionID;	//Could be null
			cmd.PIn_EventName = eventName;	//Could be null
			cmd.PIn_DeliveryMode = deliveryMode;	//Could be null
			cmd.PIn_EndTo = endTo;	//Could be null
			cmd.PIn_Created = created;	//Could be null
			cmd.PIn_Expires = expires;	//Could be null
			cmd.PIn_FilterExpression = filterExpression;	//Could be null
			//Execute the command
			cmd.Execute();
		}
	}
}
