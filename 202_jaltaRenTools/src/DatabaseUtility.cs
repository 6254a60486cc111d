/*
 * Wraps one SqlConnection to list user tables and stored procedures from sysobjects, run sp_help
 * on each, and run arbitrary SQL, always handing results back through ref DataSet parameters.
 * Connect must succeed first: it opens the connection and sets myConnectFlag, which the
 * detail-listing methods and ExecuteSQL check before doing anything. The simple listing methods
 * skip that check and rely on their catch blocks instead. Most methods swallow exceptions, return
 * false, and still assign a possibly empty DataSet. The mySQL field keeps the last SQL text built
 * by any method.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace jaltaRen.Tools
{
	public class DatabaseUtility
	{ 
		/// <summary>
		/// Changing this only affects the next Connect, which builds a new SqlConnection from the
		/// stored string; an already open connection keeps its old settings.
		/// </summary>
		public string ConnectString
		{
			get
			{
				return _sConnectString;
			}
			set
			{
				_sConnectString = value;
			}
		}
		/// <summary>
		/// Only stores the string; no connection is opened until Connect is called.
		/// </summary>
		public DatabaseUtility(string sConnectString)
		{
			myConnection = null;
			mySQL = null;
			myConnectFlag = false;
			_sConnectString = sConnectString;
		}

		/// <summary>
		/// Each call creates a new SqlConnection and replaces the held reference. It returns true
		/// only when Open succeeds; any failure is logged to Trace, swallowed, and returned as
		/// false.
		/// </summary>
		public bool Connect()
		{
			try
			{
				Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "-Trying to connect");
				myConnection = new SqlConnection(_sConnectString);
				myConnection.Open();
				myConnectFlag = true;
				Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Connection Open");
			}
			catch (Exception ex)
			{
				// SetProjectError and ClearProjectError update and then reset the Visual Basic
				// runtime Err state; the exception itself goes no further than this block.
				ProjectData.SetProjectError(ex);
				Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "-Could not connect- Error: " + ex.Message);
				myConnectFlag = false;
				ProjectData.ClearProjectError();
			}
			return myConnectFlag;
		}

		/// <summary>
		/// Does nothing unless Connect succeeded, and it leaves myConnectFlag set afterwards.
		/// </summary>
		public void Close()
		{
			if (myConnectFlag)
			{
				Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Closing Connection");
				myConnection.Close();
			}
		}

		/// <summary>
		/// Returns a one-column table of user table names (type 'U'), sorted by name. Any failure,
		/// including use before Connect, is caught and reported as false.
		/// </summary>
		public bool GetAllDatabaseTables(ref DataSet myTableDataSet)
		{
			bool result = false;
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			DataSet dataSet = new DataSet();
			try
			{
				SqlCommand sqlCommand = new SqlCommand("SELECT name FROM sysobjects WHERE type='U' ORDER BY name", myConnection);
				sqlDataAdapter.SelectCommand = sqlCommand;
				sqlDataAdapter.Fill(dataSet);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			// Assigned on both success and failure, so callers always receive a DataSet, empty
			// when the query failed.
			myTableDataSet = dataSet;
			return result;
		}

		/// <summary>
		/// Works in two passes. It first reads every table name through a SqlDataReader and closes
		/// that reader, because the same connection cannot run the sp_help commands while the
		/// reader is still open. It then runs sp_help once per table into a single DataSet. sp_help
		/// returns several result sets, and the adapter names them after the table plus a counter,
		/// for example "Orders", "Orders1", "Orders2". If a later sp_help fails, the method returns
		/// false, but the DataSet still holds the tables filled so far.
		/// </summary>
		public bool GetAllDatabaseTablesWithColumnInfo(ref DataSet myTableDataSet)
		{
			DataSet dataSet = new DataSet();
			bool result = false;
			try
			{
				if (myConnectFlag)
				{
					bool flag = false;
					SqlDataReader myDataReader = null;
					flag = this.GetTables(ref myDataReader);
					if (flag)
					{
						ArrayList arrayList = new ArrayList();
						while (myDataReader.Read())
						{
							string text = "";
							text = Conversions.ToString(myDataReader.GetValue(0));
							arrayList.Add(text);
						}
						myDataReader.Close();
						arrayList.TrimToSize();
						SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
						SqlCommand sqlCommand = new SqlCommand();
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = myConnection;
						sqlDataAdapter.SelectCommand = sqlCommand;
						int num = 0;
						// When there are no user tables, num2 is -1, so the loop never runs and
						// the method returns true with an empty DataSet.
						int num2 = arrayList.Count - 1;
						for (int i = num; i <= num2; i++)
						{
							string text = Conversions.ToString(arrayList[i]);
							// The name is wrapped in brackets with any ']' doubled, so a table
							// named a]b is sent as [a]]b].
							mySQL = "sp_help [" + text.Replace("]", "]]") + "]";
							sqlCommand.CommandText = mySQL;
							sqlDataAdapter.Fill(dataSet, text);
						}
					}
					result = flag;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			myTableDataSet = dataSet;
			return result;
		}

		/// <summary>
		/// Has no try block, so SqlClient exceptions reach the caller; whenever it returns
		/// normally, it returns true. A null name becomes [] in the command text.
		/// </summary>
		public bool GetColumnsForTables(string sTableName, ref DataSet myTableDataSet)
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			SqlCommand sqlCommand = new SqlCommand();
			DataSet dataSet = new DataSet();
			sqlCommand.CommandType = CommandType.Text;
			sqlCommand.Connection = myConnection;
			sqlDataAdapter.SelectCommand = sqlCommand;
			mySQL = "sp_help [" + (sTableName ?? "").Replace("]", "]]") + "]";
			sqlCommand.CommandText = this.mySQL;
			sqlDataAdapter.Fill(dataSet, sTableName);
			myTableDataSet = dataSet;
			return true;
		}

		/// <summary>
		/// Same as the table listing, but selects procedures (type 'P').
		/// </summary>
		public bool GetAllDatabaseStoredProcs(ref DataSet mySprocDataSet)
		{
			bool result = false;
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			DataSet dataSet = new DataSet();
			try
			{
				SqlCommand sqlCommand = new SqlCommand("SELECT name FROM sysobjects WHERE type='P' ORDER BY name", myConnection);
				sqlDataAdapter.SelectCommand = sqlCommand;
				sqlDataAdapter.Fill(dataSet);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			mySprocDataSet = dataSet;
			return result;
		}

		/// <summary>
		/// Same two-pass pattern as the table version. It reads column 0 of each row, which is the
		/// name column of sysobjects, since GetStoredProcs selects every column.
		/// </summary>
		public bool GetAllDatabaseStoredProcsWithParameterInfo(ref DataSet mySprocDataSet)
		{
			DataSet dataSet = new DataSet();
			bool result = false;
			try
			{
				if (myConnectFlag)
				{
					bool flag = false;
					SqlDataReader myDataReader = null;
					flag = GetStoredProcs(ref myDataReader);
					if (flag)
					{
						ArrayList arrayList = new ArrayList();
						while (myDataReader.Read())
						{
							string text = "";
							text = Conversions.ToString(myDataReader.GetValue(0));
							arrayList.Add(text);
						}
						myDataReader.Close();
						SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
						SqlCommand sqlCommand = new SqlCommand();
						sqlCommand.CommandType = CommandType.Text;
						sqlCommand.Connection = myConnection;
						sqlDataAdapter.SelectCommand = sqlCommand;
						int num = 0;
						int num2 = arrayList.Count - 1;
						for (int i = num; i <= num2; i++)
						{
							string text = Conversions.ToString(arrayList[i]);
							mySQL = "sp_help [" + text.Replace("]", "]]") + "]";
							sqlCommand.CommandText = mySQL;
							sqlDataAdapter.Fill(dataSet, text);
						}
					}
					result = flag;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			mySprocDataSet = dataSet;
			return result;
		}

		public bool GetParametersForSproc(string sSprocName, ref DataSet mySprocDataSet)
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			SqlCommand sqlCommand = new SqlCommand();
			DataSet dataSet = new DataSet();
			sqlCommand.CommandType = CommandType.Text;
			sqlCommand.Connection = myConnection;
			sqlDataAdapter.SelectCommand = sqlCommand;
			mySQL = "sp_help [" + (sSprocName ?? "").Replace("]", "]]") + "]";
			sqlCommand.CommandText = mySQL;
			sqlDataAdapter.Fill(dataSet, sSprocName);
			mySprocDataSet = dataSet;
			return true;
		}

		/// <summary>
		/// Loads every row and column of tblQueries into one unnamed table. Failures are caught and
		/// returned as false.
		/// </summary>
		public bool GetAllCustomQueries(ref DataSet myCustomQueriesDataSet)
		{
			bool result = false;
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			DataSet dataSet = new DataSet();
			try
			{
				SqlCommand sqlCommand = new SqlCommand("select * from tblQueries", myConnection);
				sqlDataAdapter.SelectCommand = sqlCommand;
				sqlDataAdapter.Fill(dataSet);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			myCustomQueriesDataSet = dataSet;
			return result;
		}

		/// <summary>
		/// The mySQL parameter hides the field of the same name, so the field is untouched here.
		/// For null or empty SQL, it returns false and leaves both ref arguments unchanged.
		/// Otherwise the finally block always sets them. On success the error string is null. When
		/// not connected, the error is a fixed message. For a SqlException, it is each error's
		/// source and message joined with no separator. For any other exception, it is that
		/// exception's message.
		/// </summary>
		public bool ExecuteSQL(string mySQL, ref DataSet myDataSet, ref string mySQLError)
		{
			DataSet dataSet = new DataSet();
			string text = null;
			bool result = false;
			bool flag = mySQL == null;
			bool result2;
			if (flag)
			{
				result2 = false;
			}
			else
			{
				bool flag2 = Operators.CompareString(mySQL, string.Empty, false) != 0;
				if (flag2)
				{
					try
					{
						if (myConnectFlag)
						{
							SqlCommand sqlCommand = new SqlCommand();
							sqlCommand.CommandText = mySQL;
							// CommandTimeout is in seconds, so 10,000,000 allows about 115.7 days
							// before the command times out.
							sqlCommand.CommandTimeout = 10000000;
							sqlCommand.Connection = myConnection;
							SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
							sqlDataAdapter.Fill(dataSet);
							result = true;
						}
						else
						{
							text = "Connection Failed: Invalid Connection parameters.";
						}
					}
					catch (SqlException ex)
					{
						ProjectData.SetProjectError(ex);
						Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Caught SQL Exception. Error: " + ex.Message);
						foreach (SqlError sqlError in ex.Errors)
						{
							text = text + "Error Source: " + sqlError.Source + " Error Message: " + sqlError.Message;
						}
						ProjectData.ClearProjectError();
					}
					catch (Exception ex2)
					{
						ProjectData.SetProjectError(ex2);
						Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Caught Exception. Error: " + ex2.Message);
						text = ex2.Message;
						ProjectData.ClearProjectError();
					}
					finally
					{
						mySQLError = text;
						myDataSet = dataSet;
					}
				}
				result2 = result;
			}
			return result2;
		}
		/// <summary>
		/// On success it hands an open reader to the caller, who must close it before running
		/// anything else on myConnection.
		/// </summary>
		private bool GetTables(ref SqlDataReader myDataReader)
		{
			bool result = false;
			try
			{
				if (myConnectFlag)
				{
					mySQL = "SELECT name FROM sysobjects WHERE type='U' ORDER BY name";
					SqlCommand sqlCommand = new SqlCommand(mySQL, myConnection);
					myDataReader = sqlCommand.ExecuteReader(CommandBehavior.Default);
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Selects every sysobjects column, unlike GetTables, which selects only name.
		/// </summary>
		private bool GetStoredProcs(ref SqlDataReader myDataReader)
		{
			bool result = false;
			try
			{
				if (myConnectFlag)
				{
					mySQL = "SELECT * FROM sysobjects WHERE type='P' ORDER BY name";
					SqlCommand sqlCommand = new SqlCommand(mySQL, myConnection);
					myDataReader = sqlCommand.ExecuteReader(CommandBehavior.Default);
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		private string _sConnectString;
		private SqlConnection myConnection;
		private string mySQL;
		/// <summary>
		/// Becomes true only after a successful Open in Connect; Close does not reset it.
		/// </summary>
		private bool myConnectFlag;
  }
}
