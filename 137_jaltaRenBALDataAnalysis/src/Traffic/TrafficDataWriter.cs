using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;


using jaltaRen.Common.INIParser;
using jaltaRen.BAL.DataAnalysis.DataExport;



namespace jaltaRen.BAL.DataAnalysis.Traffic
{
	/// <summary>
	/// This class contains all the logic for writing our bulk inserted traffic data.  A bulk insert file must be specified as well as a connection string.  When the public method
	/// WriteData is called, our file opened and prepared for bulk insert. Then we bulk insert the data, then commit that data to our production server tables.  Upon completion,
	/// all the data is residing in the production server, in summarized form, having all attributes in the data file mapped to dimension tables, and these dimension tables having
	/// their foreign keys in our Data table.  This final Data table is what the Data Analysis traffic reports use for their source of data.
	/// </summary>
	public class TrafficDataWriter
	{
		/// <summary>
		/// The data file that we are handling.  All data files must be processed by a TrafficDataWriter class, so that the projections are consistent.
		/// </summary>
		private string m_strDataFile = null;

		/// <summary>
		/// The database connection to be used in order to write this data.
		/// </summary>
		private string m_strDBConn = null;

		/// <summary>
		/// The file that is used to bulk insert traffic data.  This property is required.  If a file is not supplied to the bulk insert object, we will throw an
		/// exception.
		/// </summary>
		public string InsertDataFile { set { m_strDataFile = value; } }

		/// <summary>
		/// Used to pass events back to the calling class letting them know a status change is occurring.
		/// </summary>
		public event TrafficStatus	m_Status;

		/// <summary>
		/// Used to trigger the event OnTrafficStatus.
		/// </summary>
		/// <param name="E">The base class EventArgs representing the event arguments.</param>
		private void OnTrafficStatusEvent( TrafficStatusEventEventArgs E )	
		{
			// The event is checked for subscribers because raising one with none would throw.
			if (m_Status != null) m_Status(this, E );
		}
		

		/// <summary>
		/// The name of the proc that processes all data from a staging zone to the approriate tables in the database. The location for this procedure is constant in the application because
		/// this is a consistent location for the BI procedures of the product.
		/// </summary>
		private string C_STR_SQL_PREP_STAGING_TABLE = "proc_TrafficData_ProcessStageTable" ;	

		/// <summary>
		/// Constructor used to create a bulk inserted object.  Bulk inserting is a way of inserting chunks of data into SQL without calling stored procedures for every record while avoiding
		/// overhead by opening and closing an Sql connection for each insert.  With the constructor, we are instantiating a TrafficDataWriter class with a connection string that is controlled 
		/// by the user of the class.  We do not make any assumptions about location of the database, etc.
		/// </summary>
		/// <param name="strConn">The connection string representing the location to connect to an Sql data source.</param>
		public TrafficDataWriter(string strConn)
		{
			// Assign the file and data source to their appropriate class members.  We are going need both values in order to open a file and write it to the data source.
			m_strDataFile = string.Empty;
			// The data file starts empty so WriteData fails in ValidateDataFile until
			// InsertDataFile is set.
			m_strDBConn = strConn;
		}

		/// <summary>
		/// This method is called to bulk insert our data files into our Sql database.  This method will call additional methods that truncate the staging table prior to bulk inserting.  We
		/// also call a method that executes a stored procedure to move the data over to the data tables of our production server.
		/// </summary>
		public void WriteData()
		{
			// The order matters: the file is checked, the staging table is emptied and reloaded,
			// and only then is it merged, so the procedure never sees a partial or stale load.
			this.ValidateDataFile();
			this.SyncDataWithSql();
			this.CommitDataFromStagingToDataTables();
		}
		
		/// <summary>
		/// Used to ensure we have a valid data file.  This is performed prior to attempting to bulk insert, and is necessary as we don't want an Sql 
		/// exception thrown if we cannot locate a file.  
		/// </summary>
		private void ValidateDataFile()
		{
			 
			// If the file was not supplied, let the calling object or user know this is an exception.
			if(m_strDataFile.Length <= 0)
			{
				Logger.Log( Level.Critical, "A bulk insert data file must be specified.");
				throw new FileNotSpecifiedException();
			}

			// Verify file exists first.  If it does not, we must throw an exception back up the calling stack.
			if (!File.Exists(m_strDataFile))
			{
				string strMessage = string.Format("The specified data file {0} to be used for the bulk insert DOES NOT EXIST.", m_strDataFile);
				Logger.Log( Level.Critical, strMessage);
				throw new FileNotFoundException(strMessage);
			}
		}

		/// <summary>
		/// Empties the staging table and bulk copies the data file into it.
		/// </summary>
		private void SyncDataWithSql()
		{
			Logger.Log(Level.Info, new Framework.Common.Logging.Token("SyncDataWithSql"), "Starting Traffic bulk insert. Data file is {0}.", this.m_strDataFile);
			this.OnTrafficStatusEvent( new TrafficStatusEventEventArgs(string.Format("Call Sql and execute bulk insert."), "TrafficDataWriter.SyncWithSql") );
			try
			{
				// Empty the staging table before the new data is inserted.
				using (SqlConnection connTrunc = new SqlConnection(this.m_strDBConn))
				using (SqlCommand cmdTrunc = new SqlCommand())
				{
					cmdTrunc.Connection = connTrunc;
					// Truncating first keeps rows from an earlier run from being merged a second
					// time.
					cmdTrunc.CommandText = "Truncate table tblData_TrafficAnalysis_StagingZone";
					cmdTrunc.CommandType = CommandType.Text;
					cmdTrunc.Connection.Open();
					cmdTrunc.ExecuteNonQuery();
				}

				// KeepNulls keeps empty columns null instead of letting column defaults fill them.
				SqlBulkCopy bulk = new SqlBulkCopy(this.m_strDBConn, SqlBulkCopyOptions.KeepNulls);
				bulk.DestinationTableName = "tblData_TrafficAnalysis_StagingZone";
				// A timeout of zero lets the copy run as long as needed for large files.
				bulk.BulkCopyTimeout = 0;
				// Rows are sent to the server in batches of 5000.
				bulk.BatchSize = 5000;
				using (bulk)
				{
					PFDataReader dataReader = PFDataReader.CreateDataReader(string.Empty, bulk.DestinationTableName, this.m_strDataFile);
					try
					{
						bulk.WriteToServer(dataReader);
					}
					finally
					{
						dataReader.Close();
					}
				}
				this.OnTrafficStatusEvent(new TrafficStatusEventEventArgs(string.Format("Data rows were inserted via the bulk insert."), "TrafficDataWriter.SyncWithSql"));
				Logger.Log(Level.Info, new Framework.Common.Logging.Token("SyncDataWithSql"), "Traffic bulk insert complete.");
			}
			catch (Exception e)
			{
				Logger.Log( Level.Critical, new Framework.Common.Logging.Token("SyncDataWithSql"), "An exception occurred inserting the traffic data using bulk insert: {0}", e);
				// The exception is rethrown so the merge step never runs after a failed load.
				throw;
			}
		}
		
		/// <summary>
		/// This method is called to process all data that is contained in the staging zone of our data tables.  After we bulk insert the data into the sql server, we call a procedure in sql
		/// that takes all the data out of the staging zone specific to traffic analysis tables, and merges that data into all other tables we use in our traffic analysis model.  The statistics
		/// returned by the procedure are logged.
		/// </summary>
		private void CommitDataFromStagingToDataTables()
		{
			Logger.Log(Level.Info, new Framework.Common.Logging.Token("CommitDataFromStagingToDataTables"), "Starting Traffic bulk insert. Data file is {0}.", this.m_strDataFile);
			this.OnTrafficStatusEvent( new TrafficStatusEventEventArgs(string.Format("Executing bulk insert."), "TrafficDataWriter.CommitDataToDbViaAdapter") );

			SqlDataAdapter	adapter = null;
			SqlCommand		command = null;

			try
			{
				command = new SqlCommand();
				command.Connection = new SqlConnection(this.m_strDBConn);
				command.CommandText = this.C_STR_SQL_PREP_STAGING_TABLE;
				command.CommandType = CommandType.Text;
				// The merge procedure can take a long time, so it is allowed up to one hour, 3600
				// seconds.
				command.CommandTimeout = 1 * 60 * 60;	// One hour command timeout.

				adapter = new SqlDataAdapter(command);
				DataTable results = new DataTable("Results");
				// Fill opens and closes the connection itself and returns the statistics row the
				// procedure selects.
				adapter.Fill(results);
				this.LogBulkInsertResults(results);
				Logger.Log(Level.Info, new Framework.Common.Logging.Token("CommitDataFromStagingToDataTables"), "Traffic bulk insert complete. Results have been written to the event logs.");
			}
			catch (Exception e)
			{
				string strException = string.Format("An exception occurred inserting the data using bulk insert. {0}", e);
				Logger.Log( Level.Critical, new Framework.Common.Logging.Token("CommitDataFromStagingToDataTables"), strException);
				// The original exception is kept as the inner exception for callers.
				throw new ApplicationException(strException, e);
			}
			finally
			{
				if (command != null) command.Dispose();
				if (adapter != null) adapter.Dispose();
			}
			return;
		}

		/// <summary>
		/// This method is used to log the results of our store procedure execution. There are details about each record inserted.  How many summarized rows written to the Data table as
		/// well as break down of how many and what were inserted into the other Dimension tables involved in a bulk insert.
		/// </summary>
		/// <param name="dtResults">The data table from our stored procedure that is passed back to us with statistics about the bulk insert.</param>
		private void LogBulkInsertResults( DataTable dtResults)
		{
			StringBuilder sbResults = new StringBuilder();
			sbResults.Append("Bulk insert complete.\n");
			if ( dtResults != null)
			{
				// Only the first row is read; each column name must match what the procedure
				// returns, or an exception is thrown.
				sbResults.Append( string.Format("Route records written : {0}\n", dtResults.Rows[0]["Routes"]));
				sbResults.Append( string.Format("Route List records written : {0}\n", dtResults.Rows[0]["Route Lists"]));
				sbResults.Append( string.Format("Route Plan records written : {0}\n", dtResults.Rows[0]["Route Plans"]));
				sbResults.Append( string.Format("Attendant records written : {0}\n", dtResults.Rows[0]["Attendants"]));
				sbResults.Append( string.Format("Attendant Console records written : {0}\n", dtResults.Rows[0]["Attendant Consoles"]));
				sbResults.Append( string.Format("Attendant Group records written : {0}\n", dtResults.Rows[0]["Attendant Groups"]));
				sbResults.Append( string.Format("DTMF Group records written : {0}\n", dtResults.Rows[0]["DTMF"]));
				sbResults.Append( string.Format("Trunk records written : {0}\n", dtResults.Rows[0]["Trunks"]));
				sbResults.Append( string.Format("Trunk Group records written : {0}\n", dtResults.Rows[0]["Trunk Groups"]));					
			}
			else
			{
				sbResults.Append("Nothing was written to the database.  The results datatable is empty.");
			}
			// The statistics are logged only at debug level, but always sent to status listeners.
			if (Logger.ShouldLog(Level.Debug))
			{
				Logger.Log( Level.Debug, new Framework.Common.Logging.Token("LogBulkInsertResults"), sbResults.ToString() );
			}
			this.OnTrafficStatusEvent( new TrafficStatusEventEventArgs( sbResults.ToString(), "TrafficDataWriter.LogBulkInsertResults") );
		}
	}
}
