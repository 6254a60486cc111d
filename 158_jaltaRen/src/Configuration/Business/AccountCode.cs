/*
 * Loads, creates and updates one account code record (name, reporting value and an optional
 * employee key) by passing its fields to a Data.AccountCode object. Each instance creates its data
 * object in the constructor and stores it both in _AcctCodeData and in the base class's
 * _DataLayer. FillMe copies the first row of a loaded table into the fields, and AddNew or Update
 * writes them back. The Employee object is built lazily from the stored key. The static helpers
 * create and dispose their own data object, so they need no instance.
 */
using System;
using System.Data;
using System.Collections;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
	
	public class AccountCode : BaseBelongsToGroup
	{						

		protected Employee _employee;
		private Guid _empPkey;
		/// <summary>
		/// Same object as _DataLayer; it is disposed in Dispose.
		/// </summary>
		private Data.AccountCode _AcctCodeData; 
						
		
		#region Properties
		
		/// <summary>
		/// Builds the Employee on first read from _empPkey and the connection string, then caches
		/// it. With no key and nothing assigned it returns null. Assigning Employee does not change
		/// _empPkey, which is the value that AddNew and Update save.
		/// </summary>
		public Employee Employee {
			get{
				if(_employee == null & (!_empPkey.Equals(Guid.Empty)))
				{
					_employee = new Employee(_empPkey, _ConnString);
				}
				return _employee;
			}
			set{
				_employee = value;
			}
		}

		public Guid EmployeePkey {
			get {
				return _empPkey;
			}
			set {
				_empPkey = value;
			}
		}

		#endregion // Properties
		
		#region Constructors			
		
		public AccountCode(string vstrConnString) 
		{			
			_ConnString = vstrConnString;
			// The data object must exist before getIndividual runs in the other constructor, so
			// both constructors set it first.
			_AcctCodeData = new Data.AccountCode(_ConnString);
			_DataLayer = _AcctCodeData;
		}	

		public AccountCode(Guid vintAccountCodeID, string vstrConnString) 
		{			
			_ConnString = vstrConnString;
			_AcctCodeData = new Data.AccountCode(_ConnString);
			_DataLayer = _AcctCodeData;			
			getIndividual (vintAccountCodeID);
		}	
		
		#endregion // Constructors
		
		#region Inherited Commands
		
		public override void AddNew()
		{
			 // The new ID comes from the data layer's return value. The timestamp is the local
			 // clock, not a value read back from the database.
			 _intID = _AcctCodeData.AddNew(_strName,_strReporting, _empPkey);
			_dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			_AcctCodeData.Update(_intID, _strName, _strReporting, _empPkey);
			_dtLastModified = DateTime.Now;
		}

		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count> 0) {
				_dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
				_intID = (Guid)vData.Rows[0]["PKey"];
				_strName = Convert.ToString(vData.Rows[0]["Name"]);
				_strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
				// A null FKEmployee becomes Guid.Empty, which the Employee getter treats as no
				// employee.
				_empPkey = (Guid)(vData.Rows[0]["FKEmployee"] == System.DBNull.Value ? System.Guid.Empty : vData.Rows[0]["FKEmployee"]);
			} else {
				// An empty table resets ID, name, reporting and timestamp; _empPkey keeps its
				// previous value.
				_dtLastModified = DateTime.MinValue;
				_intID = default(Guid);
				_strName = null;
				_strReporting = null;
			}
		}

		public override void Dispose()
		{
			// After Dispose the data object is released, so no further data calls should be made
			// on this instance.
			_DataLayer = null;
			_AcctCodeData.Dispose ();
		}
		
		#endregion

        #region Custom Commands

        public void AddAccountCodeToEmployee(Guid acctCodePkey, Guid empPkey)
        {
            _AcctCodeData.AddAccountCodeToEmployee(acctCodePkey, empPkey);
        }

        public void RemoveAccountCodeFromEmployee(Guid acctCodePkey, Guid empPkey)
        {
            _AcctCodeData.RemoveAccountCodeFromEmployee(acctCodePkey, empPkey);
        }

        /// <summary>
        /// These overloads take a list of IDs and a single Guid, and pass both through unchanged.
        /// </summary>
        public void AddAccountCodeToEmployee(ArrayList vintDeviceID, Guid vintGroupID)
        {
            _AcctCodeData.AddAccountCodeToEmployee(vintDeviceID, vintGroupID);
        }

        public void RemoveAccountCodeFromEmployee(ArrayList vintDeviceID, Guid vintGroupID)
        {
            _AcctCodeData.RemoveAccountCodeFromEmployee(vintDeviceID, vintGroupID);
        }

        #endregion	

        #region Static Class Methods

        /// <summary>
        /// Each static call creates its own data object and disposes it when done.
        /// </summary>
        public static void SetAccountCodesToEmployeeName(Guid empPkey, string connStr)
        {
            Data.AccountCode AcctCodeData = new Data.AccountCode(connStr);
            try
            {
                AcctCodeData.SetAccountCodesToEmployeeName(empPkey);
            }
            finally
            {
                AcctCodeData.Dispose();
            }

        }

        public static void CreateDefaultAccountCode(string ConnStr, string name)
        {
            Data.AccountCode AcctCodeData = new Data.AccountCode(ConnStr);
            try
            {
                AcctCodeData.CreateDefaultAccountCode(name);
            }
            finally
            {
                AcctCodeData.Dispose();
            }

        }

        #endregion

    }
}
