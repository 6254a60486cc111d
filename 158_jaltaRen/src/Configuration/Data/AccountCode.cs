/*
 * Maps account-code operations onto SQL Server stored procedures. A generic enum from the base
 * data class selects the procedure name, and AddNew and Update throw a PFDataException when the
 * procedure returns a positive value. Employee links are added or removed either one at a time
 * through DataUtilities or in batches. A batch runs every item on one shared command inside a
 * single ReadCommitted transaction and rolls back on the first failure. All calls share the
 * inherited _objCNN connection.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{
	public class AccountCode : BaseBelongsToGroupData
	{
		#region Constructors

		/// <summary>
		/// Error code handed to PFDataException, together with the reporting value, whenever AddNew
		/// or Update gets a return value above zero.
		/// </summary>
		private const int DUP_REPORTING = 15;

		public AccountCode(string vstrConnString) : base(vstrConnString)
		{
	
		}

		#endregion

		#region Protected Functions

		/// <summary>
		/// Resolves the base class's generic operation to a concrete procedure name; any enum value
		/// not listed here throws instead of running some other procedure.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			//fetch the stored procedure names to use with their generic names
			switch (vintStoredProc)
			{
				case (jaltaRen.Configuration.Data.AccountCode.enuStoredProcName.Delete):
					return "proc_Config_AccountCode_Delete";
				case (jaltaRen.Configuration.Data.AccountCode.enuStoredProcName.getAll):
					return "legacy_proc_Config_getAllAccountCodes";
				case (jaltaRen.Configuration.Data.AccountCode.enuStoredProcName.getIndividual):
					return "legacy_proc_Config_getIndividualAccountCode";
				case (jaltaRen.Configuration.Data.AccountCode.enuStoredProcName.AddNew):
					return "proc_Config_AccountCode_InsertUpdate";
				case (jaltaRen.Configuration.Data.AccountCode.enuStoredProcName.Update):
					return "legacy_proc_Config_UpdateAccountCode";
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + GetType().ToString() + ".");
			}
		}

	

		#endregion
		#region Public Functions	
			

		public Guid AddNew(string vstrName, string vstrReporting, Guid EmployeePkey)
		{
			//create new row in the database
			//execute the sproc
			SqlParameter OutputValue = new SqlParameter();
			OutputValue.Direction = System.Data.ParameterDirection.ReturnValue;
			OutputValue.SqlDbType = System.Data.SqlDbType.Int;
			SqlParameter p;
			// Guid.Empty is sent as DBNull, so the procedure receives NULL for @FKEmployee; any
			// other key is passed through unchanged.
			if(EmployeePkey.Equals(Guid.Empty))
				p = new SqlParameter("@FKEmployee", System.DBNull.Value);
			else
				p = new SqlParameter("@FKEmployee", EmployeePkey);

			//This should return the pkey of the newly inserted row
			Guid ret = DataUtilities.ExecuteSprocAddNew(this.getStoredProc(jaltaRen.Configuration.Data.BaseDeviceData.enuStoredProcName.AddNew),
														this._objCNN, 
														OutputValue, 
														new SqlParameter("@Pkey", System.DBNull.Value),
														new SqlParameter("@Name", vstrName),
														new SqlParameter("@Reporting", vstrReporting),
														p);

			// Late-bound comparison of the return value with zero: a return of 0 yields the new
			// key, while 1 throws even though the procedure has already run.
			if (Operators.ConditionalCompareObjectGreater(OutputValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, vstrReporting);
			}
			else
				return ret;

		}

		
		public void Update(Guid vintID, string vstrName, string vstrReporting, Guid EmployeePkey)
		{
			//this returns the number of rows affected whilst performing the update
			SqlParameter OutputValue = new SqlParameter(); 
			OutputValue.Direction = System.Data.ParameterDirection.ReturnValue;
			OutputValue.SqlDbType = System.Data.SqlDbType.Int;
			SqlParameter p;
			if(EmployeePkey.Equals(Guid.Empty))
				p = new SqlParameter("@FKEmployee", System.DBNull.Value);
			else
				p = new SqlParameter("@FKEmployee", EmployeePkey);

			DataUtilities.ExecuteSprocNoReturn(this.getStoredProc(BaseDeviceData.enuStoredProcName.Update), 
												ref this._objCNN, 
												new SqlParameter("@ID", vintID),
												new SqlParameter("@Name", vstrName),
												new SqlParameter("@Reporting", vstrReporting),
												p,
												OutputValue);

			if (Operators.ConditionalCompareObjectGreater(OutputValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, vstrReporting);
			}
		}


		/// <summary>
		/// Links one account code to one employee through the generic employee-member procedure,
		/// tagged with the AccountCode device type.
		/// </summary>
		public void AddAccountCodeToEmployee(Guid accountCodePkey, Guid empPkey)
		{
			DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_AddMember", ref _objCNN,
				new SqlParameter("@FKEmployee", empPkey),
				new SqlParameter("@Member", accountCodePkey),
				new SqlParameter("@MemberType", jaltaRen.Lookup.DeviceTypes.AccountCode));
		}
		
		
		/// <summary>
		/// Reverse of the single-item add: same parameters, but the removal procedure.
		/// </summary>
		public void RemoveAccountCodeFromEmployee(Guid accountCodePkey, Guid empPkey)
		{
			DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_RemoveMember", ref this._objCNN,
				new SqlParameter("@FKEmployee", empPkey),
				new SqlParameter("@Member", accountCodePkey),
				new SqlParameter("@MemberType", jaltaRen.Lookup.DeviceTypes.AccountCode));
		}
		
		
		/// <summary>
		/// Batch form: each ArrayList entry is converted to text, parsed as a GUID and linked to
		/// the employee key in vintGroupID, all inside one transaction so that every entry is added
		/// or none is.
		/// </summary>
		public void AddAccountCodeToEmployee(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "proc_Config_Employee_AddMember";
			cmd.Connection = this._objCNN;
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			// The connection is opened here rather than by DataUtilities, so it must be closed on
			// entry; each exit path below closes it again.
			_objCNN.Open();

			SqlTransaction objTrans;
			try
			{
				objTrans = _objCNN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
			}
			catch
			{
				this._objCNN.Close();
				throw;
			}
			cmd.Transaction = objTrans;

			// With an empty list no procedure runs, and an empty transaction is committed.
			for(int i=0; i <= vintDeviceID.Count - 1; i ++)
			{
				// The same command object is reused, so the previous item's parameters are cleared
				// before this item's are added.
				cmd.Parameters.Clear();
				try
				{
					String Device = Conversions.ToString(vintDeviceID[i]);
					cmd.Parameters.Add("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier).Value = vintGroupID;
					// An entry whose text is not a GUID throws FormatException here, and the catch
					// then rolls back every earlier item.
					cmd.Parameters.Add("@Member", System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(Device);
					cmd.Parameters.Add("@MemberType", System.Data.SqlDbType.Int).Value = jaltaRen.Lookup.DeviceTypes.AccountCode;
					cmd.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					objTrans.Rollback();
					this._objCNN.Close();
					throw ex;
				}
			}
			// A failed commit closes the connection and rethrows without calling Rollback.
			try
			{
				objTrans.Commit();
			}
			catch
			{
				this._objCNN.Close();
				throw;
			}
			this._objCNN.Close();
			objTrans = null;
			cmd = null;
		}

		
		/// <summary>
		/// Batch removal that mirrors the batch add: one transaction, parameters rebuilt per item,
		/// and rollback on the first failing entry.
		/// </summary>
		public void RemoveAccountCodeFromEmployee(System.Collections.ArrayList vintDeviceID, Guid vintGroupID)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "proc_Config_Employee_RemoveMember";
			cmd.Connection = this._objCNN;
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			_objCNN.Open();

			SqlTransaction objTrans;
			try
			{
				objTrans = _objCNN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
			}
			catch
			{
				this._objCNN.Close();
				throw;
			}
			cmd.Transaction = objTrans;

			for(int i=0; i <= vintDeviceID.Count - 1; i ++)
			{
				cmd.Parameters.Clear();
				try
				{
					String Device = Conversions.ToString(vintDeviceID[i]);
					cmd.Parameters.Add("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier).Value = vintGroupID;
					cmd.Parameters.Add("@Member", System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(Device);
					cmd.Parameters.Add("@MemberType", System.Data.SqlDbType.Int).Value = jaltaRen.Lookup.DeviceTypes.AccountCode;
					cmd.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					objTrans.Rollback();
					this._objCNN.Close();
					throw ex;
				}
			}
			try
			{
				objTrans.Commit();
			}
			catch
			{
				this._objCNN.Close();
				throw;
			}
			this._objCNN.Close();
			objTrans = null;
			cmd = null;
		}

		/// <summary>
		/// Passes only the employee key; the name change itself happens inside the procedure.
		/// </summary>
		public void SetAccountCodesToEmployeeName(Guid EmpPkey)
		{
			DataUtilities.ExecuteSprocNoReturn("proc_Config_AccountCode_SetNameToEmployeeName", ref _objCNN,
				new SqlParameter("@EmployeePkey", EmpPkey));
		}
		#region Default Account Code
		public void CreateDefaultAccountCode(string nonCompliantValue)
		{
			DataUtilities.ExecuteSprocNoReturn("proc_Config_AccountCode_CreateDefaultAccountCode", ref _objCNN,
				new SqlParameter("@noncompliant", nonCompliantValue));
			
		}
			#endregion
		
		#endregion
	}
}
