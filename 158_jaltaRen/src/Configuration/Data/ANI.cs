/*
 * Stores and queries ANI records through stored procedures on the inherited connection _objCNN.
 * AddNew and Update send the name, ANI and digits-to-follow, and turn a positive procedure return
 * value into a PFDataException with code 18 that carries the ANI text. Find loads rows through the
 * inherited getAll, then narrows them with a DataView row filter built from the name and ANI
 * patterns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.Data;
using jaltaRen.Lookup;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;


namespace jaltaRen.Configuration.Data
{
	public class ANI : BaseNonGroupNonMemberDeviceData
	{
		private const string SPROC_PARAM_ANI = "@ANI";
		private const string SPROC_PARAM_DIGITS_TO_FOLLOW = "@DigitsToFollow";
		/// <summary>
		/// Error code passed to PFDataException when a save's return value reports a duplicate.
		/// </summary>
		private const int DUP_REPORTING = 18;
		public ANI(string vstrConnString):base(vstrConnString)
		{
		}

		/// <summary>
		/// Maps an operation to its procedure name. getAll and getIndividual share one procedure,
		/// and any other operation throws, including AddNew and Update, so those methods call their
		/// procedures by name.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string getStoredProc;
			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.Delete:
					getStoredProc = "proc_Config_ANI_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					getStoredProc = "proc_Config_ANI_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					getStoredProc = "proc_Config_ANI_Get";
					break;
				default:
					throw new Exception("Stored Procedure: " + vintStoredProc.ToString() + " not defined for " + this.GetType().ToString() + ".");
			}
			return getStoredProc;
		}

        public Guid AddNew(string vstrName, string vstrANI, int vintDigitsToFollow)
		{
			Guid AddNew;
			
			// The return-value parameter reads the procedure's RETURN code. A value above 0 is
			// treated as a duplicate and raised as a PFDataException carrying the ANI.
			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
			returnValue.SqlDbType = SqlDbType.Int;
			AddNew = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddANI", _objCNN, new SqlParameter("@Name", vstrName), new SqlParameter("@ANI", vstrANI), new SqlParameter("@DigitsToFollow", vintDigitsToFollow), returnValue);
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrANI
				});
			}
			return AddNew;
		}

		public void Update(Guid vintID, string vstrName, string vstrANI, int vintDigitsToFollow)
		{
			
			// Same duplicate check as AddNew, with @ID selecting the row to change.
			var returnValue = new SqlParameter();
			returnValue.Direction = ParameterDirection.ReturnValue;
			returnValue.SqlDbType = SqlDbType.Int;
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateANI", ref _objCNN, new SqlParameter("@Name", vstrName), new SqlParameter("@ANI", vstrANI), new SqlParameter("@ID", vintID), new SqlParameter("@DigitsToFollow", vintDigitsToFollow), returnValue);
			if (Operators.ConditionalCompareObjectGreater(returnValue.Value, 0, true))
			{
				throw new PFDataException(DUP_REPORTING, new string[]
				{
					vstrANI
				});
			}
		}

		public DataTable Find(string vstrName, string vstrAni, string venuSearchType)
		{
			string vstrFilter = null;
			string tempName = vstrName;
			string tempAni = vstrAni;
			// venuSearchType holds the numeric SearchType value as text; Conversions.ToInteger
			// throws on a non-numeric string.
			var searchType = (SearchType) Conversions.ToInteger(venuSearchType);
			bool vbNameExists = false;
			bool vbAniExists = false;
			// A non-empty name sets vbAniExists, which the branches below pair with the Name
			// clause. Quotes are doubled so the value stays one RowFilter literal, and % wildcards
			// are added per search type: O'Brien with Beginning becomes O''Brien%. Exact adds no
			// wildcard but still goes through LIKE.
			if (Operators.CompareString(tempName, "", true) != 0)
			{
				vbAniExists = true;
				tempName = tempName.Replace("'", "''");
				switch (searchType)
				{
					case SearchType.Exact:
						break;
					case SearchType.Beginning:
						tempName += "%";
						break;
					case SearchType.Anywhere:
						tempName = "%" + tempName + "%";
						break;
					case SearchType.Ending:
						tempName = "%" + tempName;
						break;
				}
			}
			// A non-empty ANI sets vbNameExists, which the branches below pair with the ANI
			// clause.
			if (Operators.CompareString(tempAni, "", true) != 0)
			{
				vbNameExists = true;
				tempAni = tempAni.Replace("'", "''");
				switch (searchType)
				{
					case SearchType.Exact:
						break;
					case SearchType.Beginning:
						tempAni += "%";
						break;
					case SearchType.Anywhere:
						tempAni = "%" + tempAni + "%";
						break;
					case SearchType.Ending:
						tempAni = "%" + tempAni;
						break;
				}
			}
			// When both inputs are empty, no branch runs and vstrFilter stays null.
			if (vbNameExists & vbAniExists)
			{
				vstrFilter = " Name Like '" + tempName + "' AND ANI Like '" + tempAni + "'";
			}
			else if (vbNameExists & !vbAniExists)
			{
				vstrFilter = " ANI Like '" + tempAni + "'";
			}
			else if(!vbNameExists & vbAniExists)
			{
				vstrFilter = " Name Like '" + tempName + "'";
			}
			// Filtering happens only through DefaultView, and the table's Rows collection still
			// holds every row, so callers must read the view.
			DataTable findRet = base.getAll();
			findRet.DefaultView.RowFilter = vstrFilter;
			return findRet;
		}
	}
}
