/*
 * Wraps the [dbo].[proc_CancelSubscriptions] stored procedure in a command object whose three
 * optional inputs are set through properties and then sent by one of three execute methods. The
 * methods return, in turn, a live SqlDataReader, a filled DataSet, or a list of typed row objects.
 * Each property setter also marks its parameter as explicitly set, and every execute method uses
 * that mark to decide whether to send a value even when it is SQL null. The typed path builds one
 * proc_CancelSubscriptionsRow per result row by reading nine columns by position. Static overloads
 * create a command, assign all three inputs and call the matching instance method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// Holds one result row of the procedure as nullable SQL types; every field starts as its
	/// type's Null and keeps it unless the reader supplies a non-null value for that column.
	/// </summary>
	[Serializable]
	public class proc_CancelSubscriptionsRow
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the proc_CancelSubscriptionsRow class.
		/// </summary>
		public proc_CancelSubscriptionsRow()
		{
		}


		/// <summary>
		/// Initializes a new instance of the proc_CancelSubscriptionsRow class.
		/// </summary>
		public proc_CancelSubscriptionsRow(SqlDataReader reader)
		{
			// Copies the reader's current row, so the caller must already have positioned it with
			// Read; a null or closed reader leaves every field Null.
			LoadFromReader(reader);
		}


		#endregion // End of Constructors

		#region Public Properties
		protected SqlGuid _subscriptionID = SqlGuid.Null;
		protected SqlString _eventName = SqlString.Null;
		protected SqlString _deliveryMode = SqlString.Null;
		protected SqlString _endTo = SqlString.Null;
		protected SqlDateTime _created = SqlDateTime.Null;
		protected SqlDateTime _expires = SqlDateTime.Null;
		protected SqlString _filterExpression = SqlString.Null;
		protected SqlBoolean _isListening = SqlBoolean.Null;
		protected SqlString _listeningUri = SqlString.Null;

		public SqlGuid SubscriptionID
		{
			set { _subscriptionID = value; }
			get { return _subscriptionID; }
		}

		public SqlString EventName
		{
			set { _eventName = value; }
			get { return _eventName; }
		}

		public SqlString DeliveryMode
		{
			set { _deliveryMode = value; }
			get { return _deliveryMode; }
		}

		public SqlString EndTo
		{
			set { _endTo = value; }
			get { return _endTo; }
		}

		public SqlDateTime Created
		{
			set { _created = value; }
			get { return _created; }
		}

		public SqlDateTime Expires
		{
			set { _expires = value; }
			get { return _expires; }
		}

		public SqlString FilterExpression
		{
			set { _filterExpression = value; }
			get { return _filterExpression; }
		}

		public SqlBoolean IsListening
		{
			set { _isListening = value; }
			get { return _isListening; }
		}

		public SqlString ListeningUri
		{
			set { _listeningUri = value; }
			get { return _listeningUri; }
		}

		#endregion // End of Public Properties

		#region Load Reader

		/// <summary>
		/// Reads columns by ordinal 0 to 8 only, so the procedure's result must list subscription
		/// id, event name, delivery mode, EndTo, created, expires, filter expression, listening
		/// flag and listening URI in that order with matching types; a reordered or retyped column
		/// makes a typed getter throw or fills the wrong field.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				// Each column is tested with IsDBNull first because the typed getters throw on a
				// database null; skipping the assignment keeps the field at Null.
				if (reader.IsDBNull(0) != true)
					_subscriptionID = reader.GetGuid(0);
				if (reader.IsDBNull(1) != true)
					_eventName = reader.GetString(1);
				if (reader.IsDBNull(2) != true)
					_deliveryMode = reader.GetString(2);
				if (reader.IsDBNull(3) != true)
					_endTo = reader.GetString(3);
				if (reader.IsDBNull(4) != true)
					_created = reader.GetDateTime(4);
				if (reader.IsDBNull(5) != true)
					_expires = reader.GetDateTime(5);
				if (reader.IsDBNull(6) != true)
					_filterExpression = reader.GetString(6);
				if (reader.IsDBNull(7) != true)
					_isListening = reader.GetBoolean(7);
				if (reader.IsDBNull(8) != true)
					_listeningUri = reader.GetString(8);
			}
		}
		#endregion // End of Load Reader
	}

	/// <summary>
	/// A Command class which wraps the [dbo].[proc_CancelSubscriptions] stored procedure<br />
	/// Used to cancel subscriptions
	/// </summary>
	public class proc_CancelSubscriptions
	{
        #region Constructors
        /// <summary>
        /// The parameterless constructor leaves this empty, so ConnectionString must be assigned
        /// before any execute method opens a connection.
        /// </summary>
        protected string _connectionString = string.Empty;
		/// <summary>
        /// Initializes a new instance of the proc_CancelSubscriptions class.
        /// </summary>
		public proc_CancelSubscriptions()
		{
		}

		#endregion // End Constructors

		#region Public Properties
		/// <summary>
		/// _returnValue keeps 0 until an execute method reads a non-null return code, and
		/// _recordsAffected stays -1 until ExecuteDataSet or Execute sets it; the reader path never
		/// changes it.
		/// </summary>
		protected int _returnValue;
		protected int _recordsAffected = -1;
		protected SqlGuid _subscriptionID = SqlGuid.Null;
		protected SqlString _eventName = SqlString.Null;
		protected SqlString _endTo = SqlString.Null;
		/// <summary>
		/// These flags record that a setter ran, even with a SQL null value, so that an explicit
		/// null is sent rather than the parameter being left without a value.
		/// </summary>
		protected bool _subscriptionIDSet;
		protected bool _eventNameSet;
		protected bool _endToSet;

		public proc_CancelSubscriptions(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			set
			{
				_connectionString = value;
			}
		}

		public int ReturnValue
		{
			get
			{
                return _returnValue;
			}
		}

		public int RecordsAffected
		{
			get
			{
                return _recordsAffected;
			}
		}

		/// <summary>
		/// Any assignment, including SqlGuid.Null, marks the parameter as supplied for every later
		/// execution on this instance; nothing clears the mark.
		/// </summary>
		public SqlGuid SubscriptionID
		{
			set
			{
                _subscriptionID = value;
                _subscriptionIDSet = true;
			}
            get
            {
                return _subscriptionID;
            }
		}
		public SqlString EventName
		{
			set
			{
                _eventName = value;
                _eventNameSet = true;
			}
            get
            {
                return _eventName;
            }
		}
		public SqlString EndTo
		{
			set
			{
                _endTo = value;
                _endToSet = true;
			}
            get
            {
                return _endTo;
            }
		}
		#endregion // Public Properties

		#region ExecuteReader Methods

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a 
		/// SqlDataReader
		/// </summary>
		/// <returns>SqlDataReader</returns>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.CommandText = "[dbo].[proc_CancelSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@SubscriptionID", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				// Because the field can become non-null only through its setter, the flag alone
				// decides this. Example: a fresh instance with only EventName set gives @EventName
				// its value while @SubscriptionID and @EndTo keep Value unassigned.
				if (_subscriptionIDSet || SubscriptionID.IsNull != true)
					prm.Value = SubscriptionID;

				prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				// Size 255 caps what is sent, so a longer string is cut to 255 characters.
				prm.Size = 255;
				if (_eventNameSet || EventName.IsNull != true)
					prm.Value = EventName;

				prm = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 255;
				if (_endToSet || EndTo.IsNull != true)
					prm.Value = EndTo;

				// Not in a using block, because the connection must stay open for the reader
				// returned to the caller.
				SqlConnection cn = new SqlConnection(ConnectionString);
				cmd.Connection = cn;
				try
				{
					cn.Open();
					// CommandBehavior.CloseConnection makes the reader own the connection: it
					// closes when the caller closes or disposes the reader, so callers must always
					// do one of those.
					reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				}
				catch
				{
					// If opening or executing fails there is no reader to close the connection, so
					// it is disposed here before the same exception is rethrown.
					cn.Dispose();
					throw;
				}

				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;
			}
			return reader;
		}
		#endregion

		#region ExecuteDataset Methods

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a 
		/// DataSet<br />
		/// Used to cancel subscriptions
		/// </summary>
		/// <returns>DataSet</returns>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet dataSet = new DataSet();

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.CommandText = "[dbo].[proc_CancelSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@SubscriptionID", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_subscriptionIDSet || SubscriptionID.IsNull != true)
					prm.Value = SubscriptionID;

				prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 255;
				if (_eventNameSet || EventName.IsNull != true)
					prm.Value = EventName;

				prm = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 255;
				if (_endToSet || EndTo.IsNull != true)
					prm.Value = EndTo;
				// The connection is closed when this block ends, so the returned DataSet holds
				// every result set fully loaded and disconnected.
				using (SqlConnection cn = new SqlConnection(ConnectionString))
				{
					cmd.Connection = cn;

					cn.Open();
					new SqlDataAdapter(cmd).Fill(dataSet);
					// Counts rows of the first result table only; a first table of 3 rows gives
					// RecordsAffected 3, whatever later tables hold.
					_recordsAffected = dataSet.Tables[0].Rows.Count;
					// Read after Fill has consumed all results, which is when SqlClient fills the
					// return value parameter.
					if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
						_returnValue = (int)prmReturnValue.Value;
				}
			}

			return dataSet;
		}

		#endregion

		#region Execute Typed DataReader

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a typed proc_CancelSubscriptionsRow collection
		/// </summary>
		/// <returns>List of proc_CancelSubscriptionsRow</returns>
		public virtual List<proc_CancelSubscriptionsRow> Execute()
		{
			List<proc_CancelSubscriptionsRow> result = new List<proc_CancelSubscriptionsRow>();
			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.CommandText = "[dbo].[proc_CancelSubscriptions]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@SubscriptionID", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_subscriptionIDSet || SubscriptionID.IsNull != true)
					prm.Value = SubscriptionID;

				prm = cmd.Parameters.Add("@EventName", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 255;
				if (_eventNameSet || EventName.IsNull != true)
					prm.Value = EventName;

				prm = cmd.Parameters.Add("@EndTo", SqlDbType.NVarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 255;
				if (_endToSet || EndTo.IsNull != true)
					prm.Value = EndTo;
				using (SqlConnection cn = new SqlConnection(ConnectionString))
				{
					cmd.Connection = cn;

					cn.Open();
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						try
						{
							// Each Read moves to the next row, so the row constructor copies the
							// current values before the loop advances.
							while (reader.Read())
							{
								proc_CancelSubscriptionsRow row = new proc_CancelSubscriptionsRow(reader);
								result.Add(row);
							}
						}
						finally
						{
							// Runs in finally so the reader is closed even if a row fails to load;
							// RecordsAffected is read after Close, and for a plain SELECT
							// SqlClient reports -1 there rather than a row count.
							if (!reader.IsClosed)
							{
								reader.Close();
								_recordsAffected = reader.RecordsAffected;
							}
						}
						// Checked only after the reader is closed, since SqlClient fills return
						// and output parameters once all results have been read.
						if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
							_returnValue = (int)prmReturnValue.Value;
					}
				}
			}
			return result;
		}
		#endregion //Typed

		#region ExecuteReader Static Method

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a 
		/// SqlDataReader
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>SqlDataReader</returns>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid subscriptionID, SqlString eventName, SqlString endTo)
		{
			// All three setters run here, so every parameter counts as supplied and a null
			// argument is sent as a database null instead of being left without a value.
			proc_CancelSubscriptions command = new proc_CancelSubscriptions(connectionString);

			command.SubscriptionID = subscriptionID;

			command.EventName = eventName;

			command.EndTo = endTo;

			return command.ExecuteReader();
		}

		#endregion

		#region ExecuteDataset Static Method

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a 
		/// DataSet<br />
		/// Used to cancel subscriptions
		/// </summary>
		/// <returns>DataSet</returns>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid subscriptionID, SqlString eventName, SqlString endTo)
		{
			// Same pattern as the reader overload, ending in ExecuteDataSet, so the first table's
			// row count and the return code land on this short-lived instance and are not visible
			// to the caller.
			proc_CancelSubscriptions command = new proc_CancelSubscriptions(connectionString);

			command.SubscriptionID = subscriptionID;

			command.EventName = eventName;

			command.EndTo = endTo;

			return command.ExecuteDataSet();
		}

		#endregion

		#region Execute Typed DataReader

		/// <summary>
		/// Executes the [dbo].[proc_CancelSubscriptions] stored procedure returning a typed proc_CancelSubscriptionsRow collection
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>List of proc_CancelSubscriptionsRow</returns>
		public static List<proc_CancelSubscriptionsRow> Execute(string connectionString, SqlGuid subscriptionID, SqlString eventName, SqlString endTo)
		{
			// Same pattern again, ending in the typed Execute; the caller gets only the list, not
			// ReturnValue or RecordsAffected.
			proc_CancelSubscriptions command = new proc_CancelSubscriptions(connectionString);

			command.SubscriptionID = subscriptionID;

			command.EventName = eventName;

			command.EndTo = endTo;

			return command.Execute();

		}
		#endregion //Typed

	}
}
