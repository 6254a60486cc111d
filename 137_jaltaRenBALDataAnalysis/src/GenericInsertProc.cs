/*
 * Wraps one SQL Server stored procedure as a reusable command: the constructor builds or copies
 * its SqlCommand, AddParameter fills in values, and then Execute runs it or ToString renders it as
 * exec text. Parameter lists are derived from the server once per procedure name, and a copy is
 * kept in Cacher so later instances skip that round trip. Dispose releases the connection and the
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using jaltaRen.Threading;
using System.Text;

namespace jaltaRen.BAL.DataAnalysis
{
    public class GenericInsertProc : IDisposable
    {
        #region Var/Const
        private SqlConnection cn = null;
        private SqlCommand cmd = new SqlCommand();
        private SqlParameter prmReturnValue;
        /// <summary>
        /// Static, so derivation and caching are serialized across all instances; the cache is
        /// checked before the lock, so two instances that miss at once may both derive, and
        /// Cacher.Add keeps only the first copy.
        /// </summary>
        private static readonly object mSyncLocker = new object();
        private const string mReturnValueParamName = "@RETURN_VALUE";
		/// <summary>
		/// Picks the SqlDbType for a parameter that AddParameter must create because derivation did
		/// not supply it; only these four CLR types are supported.
		/// </summary>
		private Dictionary<Type, SqlDbType> typeMap = new Dictionary<Type, SqlDbType>()
		{
			{typeof(int),SqlDbType.Int},
			{typeof(Guid),SqlDbType.UniqueIdentifier},
			{typeof(string),SqlDbType.VarChar},
			{typeof(DateTime),SqlDbType.DateTime}
		};
		#endregion

		#region Constructors
		/// <summary>
		/// With textOnly set, the instance keeps no connection of its own, so cn stays null.
		/// </summary>
		public GenericInsertProc(string procName, bool textOnly)
        {
            ProcName = procName;
            RecordsAffected = -1;
            ReturnValue = 0;
            // A cached command is copied, so each instance gets its own parameters and connection.
            cmd = Cacher.Get<SqlCommand>(ProcName);
            if (cmd != null)
            {
                cmd = cmd.Clone();
                // The cached command already holds @RETURN_VALUE, since the uncached path adds one
                // if it is missing before caching.
                prmReturnValue = cmd.Parameters[mReturnValueParamName];
                cmd.Connection = null;
                if (!textOnly)
                {
                    ConnectionString = ConnectionUtilty.GetConnectionString();
                    cn = new SqlConnection(ConnectionString);
                    cmd.Connection = cn;
                }
            }
            if (cmd == null)
            {
                using (TimedLock.Lock(mSyncLocker))
                {
                    cmd = new SqlCommand();
                    // The name is always placed in the dbo schema, e.g. procName "SaveRow" gives
                    // "[dbo].[SaveRow]".
                    cmd.CommandText = "[dbo].[" + procName + "]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    if (!textOnly)
                    {
                        ConnectionString = ConnectionUtilty.GetConnectionString();
                        cn = new SqlConnection(ConnectionString);
                        cmd.Connection = cn;
                    }
                    RetrieveStoredProcParameters();
                    // The collection indexer throws when no parameter has that name, so the catch
                    // inserts a ReturnValue parameter at position 0.
                    try
                    {
                        prmReturnValue = cmd.Parameters[mReturnValueParamName];
                    }
                    catch (Exception)
                    {
                        prmReturnValue = new SqlParameter(mReturnValueParamName, SqlDbType.Int);
                        prmReturnValue.Direction = ParameterDirection.ReturnValue;
                        cmd.Parameters.Insert(0, prmReturnValue);
                    }
                    // A copy is cached, so the command later filled with values and disposed stays
                    // private to this instance.
                    Cacher.Add(ProcName, cmd.Clone());
                }
            }
        }
        public GenericInsertProc(string procName)
            : this(procName, false)
        { }
        #endregion

        #region Properties
        public string ProcName { get; set; }
        public string ConnectionString { get; set; }
        public int ReturnValue { get; private set; }
        public int RecordsAffected { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Allows the caller to add parameter with the exact specified value and it doesn't 
        /// go through string manipulations/conversions to arrive at the same. A parameter
        /// that the command does not hold yet is added as an input parameter.
        /// </summary>
        public void AddParameter<T>(string name, T value)
        {
            SqlParameter p = null;
            string pName = name;
            try
            {
                // Names without a leading @ are prefixed, so "Id" and "@Id" address the same
                // parameter.
                if (!name.StartsWith("@"))
                {
                    pName = ("@" + name);
                }
                p = cmd.Parameters[pName];
            }
            catch (Exception)
            {
                // Reached when the lookup throws because the parameter is absent; a T outside
                // typeMap throws KeyNotFoundException here. E.g. AddParameter("Qty", 3) on a
                // command without @Qty adds an Int input holding 3.
                p = cmd.Parameters.Add(pName, typeMap[typeof(T)]);
                p.Direction = ParameterDirection.Input;
            }
            p.Value = value;
        }

        public virtual void Execute()
        {
            try
            {
                cn.Open();
                RecordsAffected = cmd.ExecuteNonQuery();
                // ReturnValue keeps its earlier value, 0 on a fresh instance, when the procedure
                // produced no return value.
                if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
                {
                    ReturnValue = (int)prmReturnValue.Value;
                }
            }
            finally
            {
                // Closing in finally also covers a throwing execution, so the same instance can be
                // executed again.
                if (cn != null && cn.State != ConnectionState.Closed)
                {
                    cn.Close();
                }
            }
        }

        public override string ToString()
        {
			// Values are written positionally in parameter order, and dateformat mdy matches the
			// MM/dd/yyyy dates below. E.g. @Id=5 and @Name="O'Neil" on procedure P give "set
			// dateformat mdy;exec [dbo].[P] 5, 'O''Neil'".
			StringBuilder result = new StringBuilder("set dateformat mdy;exec " + cmd.CommandText);
            foreach(SqlParameter p in cmd.Parameters)
            {
                if(p.Direction != ParameterDirection.ReturnValue)
                {
					if(p.Value is int)
					{
						result.Append(string.Format(" {0},", p.Value));
					}
					else if(p.Value is Guid)
					{
						result.Append(string.Format(" '{0}',", p.SqlValue));
					}
					else if(p.Value is DateTime)
					{
						result.Append(string.Format(" '{0}',", ((DateTime)p.Value).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
					}
					else if(p.Value is string)
					{
						// Doubling single quotes keeps the value a single T-SQL string literal.
						result.Append(string.Format(" '{0}',", ((string)p.Value).Replace("'", "''")));
					}
					else if(p.Value == null)
					{
						result.Append(" null,");
					}
					else
					{
						throw new Exception("GenericInsertProc unsupported/unimplemented type: " + p.SqlDbType.ToString());
					}
				}
			}
			return result.ToString().TrimEnd(new char[] { ',' });
        }
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Both fields are nulled after disposal, so a second Dispose call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (cn != null)
			{
				if (cn.State != ConnectionState.Closed)
				{
					cn.Close();
				}
				cn.Dispose();
				cn = null;
			}
			if (cmd != null)
			{
				cmd.Dispose();
				cmd = null;
			}
		}
        /// <summary>
        /// Gets the procedure's parameters from the server through
        /// SqlCommandBuilder.DeriveParameters, which needs an open connection and a StoredProcedure
        /// command.
        /// </summary>
        private void RetrieveStoredProcParameters()
        {
            bool connectionWasProvided = true;
            try
            {
                // Without a connection, a temporary one is built from ConnectionString or, if that
                // is empty, from ConnectionUtilty.
                if (cn == null)
                {
                    connectionWasProvided = false;
                    if (!string.IsNullOrEmpty(ConnectionString))
                    {
                        cn = new SqlConnection(ConnectionString);
                    }
                    else
                    {
                        cn = new SqlConnection(ConnectionUtilty.GetConnectionString());
                    }
                    cmd.Connection = cn;
                }
                if (cmd.Connection == null)
                {
                    cmd.Connection = cn;
                }
                if (cn.State != ConnectionState.Open)
                {
                    cn.Open();
                }
                SqlCommandBuilder.DeriveParameters(cmd);
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Only a connection created here is dropped; a cn set by the constructor stays for
                // Execute.
                if (!connectionWasProvided && cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn = null;
                }
            }
        }
        #endregion
    }
}
