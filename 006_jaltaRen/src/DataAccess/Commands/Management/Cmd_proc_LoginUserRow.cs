/*
 * Holds one row of proc_LoginUser's result as nullable SQL-typed values, loaded by column position
 * from a SqlDataReader. Execute in Cmd_proc_LoginUser builds one per row it reads, while the
 * parameterless constructor leaves every field Null for filling through the setters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Management
{
	/// <summary>
	///  A typed  row as returned from proc_LoginUser.
	/// </summary>
	[Serializable]
	public class Cmd_proc_LoginUserRow 
	{
		/// <summary>
		/// Every field starts as its SQL type's Null and keeps it when the matching column is
		/// DBNull.
		/// </summary>
		protected SqlGuid _employeeKey = SqlGuid.Null;
		protected SqlString _firstName = SqlString.Null;
		protected SqlString _lastName = SqlString.Null;
		protected SqlString _middleName = SqlString.Null;
		protected SqlString _suffix = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlBoolean _isRealTime = SqlBoolean.Null;
		protected SqlString _emailAddress = SqlString.Null;
		protected SqlString _nickName = SqlString.Null;
		protected SqlGuid _userKey = SqlGuid.Null;
		protected SqlGuid _fKSecurityRole = SqlGuid.Null;
		protected SqlGuid _fKRealtimeSite = SqlGuid.Null;
		protected SqlString _mailServer = SqlString.Null;
		protected SqlInt32 _languageID = SqlInt32.Null;

		/// <summary>
		/// Initializes a new instance of the Cmd_proc_LoginUserRow class.
		/// </summary>
		public Cmd_proc_LoginUserRow()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Cmd_proc_LoginUserRow class.
		/// </summary>
		public Cmd_proc_LoginUserRow(SqlDataReader reader)
		{
			// Reads the reader's current row, so the reader must already be positioned on a row.
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads ordinals 0 through 13, so the procedure's column order and types must match: 0, 9,
		/// 10 and 11 as guids, 6 as boolean, 13 as int and the rest as strings. A typed getter on a
		/// column of another type throws, and a null or closed reader leaves every field Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if(reader != null && !reader.IsClosed)
			{
				if(!reader.IsDBNull(0))
					_employeeKey = reader.GetGuid(0);
				if(!reader.IsDBNull(1))
					_firstName = reader.GetString(1);
				if(!reader.IsDBNull(2))
					_lastName = reader.GetString(2);
				if(!reader.IsDBNull(3))
					_middleName = reader.GetString(3);
				if(!reader.IsDBNull(4))
					_suffix = reader.GetString(4);
				if(!reader.IsDBNull(5))
					_reporting = reader.GetString(5);
				if(!reader.IsDBNull(6))
					_isRealTime = reader.GetBoolean(6);
				if(!reader.IsDBNull(7))
					_emailAddress = reader.GetString(7);
				if(!reader.IsDBNull(8))
					_nickName = reader.GetString(8);
				if(!reader.IsDBNull(9))
					_userKey = reader.GetGuid(9);
				if(!reader.IsDBNull(10))
					_fKSecurityRole = reader.GetGuid(10);
				if(!reader.IsDBNull(11))
					_fKRealtimeSite = reader.GetGuid(11);
				if(!reader.IsDBNull(12))
					_mailServer = reader.GetString(12);
				if(!reader.IsDBNull(13))
					_languageID = reader.GetInt32(13);
			}
		}

		/// <summary>
		/// Setters store the value as given with no checks, and Null is accepted.
		/// </summary>
		public SqlGuid EmployeeKey
		{
			get { return _employeeKey; }
			set { _employeeKey = value; } 
		}

		public SqlString FirstName
		{
			get { return _firstName; }
			set { _firstName = value; } 
		}

		public SqlString LastName
		{
			get { return _lastName; }
			set { _lastName = value; } 
		}

		public SqlString MiddleName
		{
			get { return _middleName; }
			set { _middleName = value; } 
		}

		public SqlString Suffix
		{
			get { return _suffix; }
			set { _suffix = value; } 
		}

		public SqlString Reporting
		{
			get { return _reporting; }
			set { _reporting = value; } 
		}

		public SqlBoolean isRealTime
		{
			get { return _isRealTime; }
			set { _isRealTime = value; } 
		}

		public SqlString EmailAddress
		{
			get { return _emailAddress; }
			set { _emailAddress = value; } 
		}

		public SqlString NickName
		{
			get { return _nickName; }
			set { _nickName = value; } 
		}

		public SqlGuid UserKey
		{
			get { return _userKey; }
			set { _userKey = value; } 
		}

		public SqlGuid FKSecurityRole
		{
			get { return _fKSecurityRole; }
			set { _fKSecurityRole = value; } 
		}

		public SqlGuid FKRealtimeSite
		{
			get { return _fKRealtimeSite; }
			set { _fKRealtimeSite = value; } 
		}

		public SqlString MailServer
		{
			get { return _mailServer; }
			set { _mailServer = value; } 
		}

		/// <summary>
		/// Filled from ordinal 13, the last column read, and Null when that column is DBNull.
		/// </summary>
		public SqlInt32 LanguageID
		{
			get { return _languageID; }
			set { _languageID = value; } 
		}
	}
}
