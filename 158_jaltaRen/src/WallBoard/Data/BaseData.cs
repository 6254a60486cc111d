/*
 * Serves as the base for data-access classes, each of which holds a SqlConnection built from a
 * connection string and supplies stored procedure names through GetStoredProc. The shared methods
 * here pass those names, with an @ID parameter where needed, to DataUtilities.
 */
using System.Data.SqlClient;
using System.Data;
using System;

namespace jaltaRen.WallBoard.Data
{
	public abstract class BaseData
	{

		#region SprocType Enum

		/// <summary>
		/// Chooses which stored procedure name a subclass returns from GetStoredProc.
		/// </summary>
		protected enum SprocType : int
		{
			GetIndividual = 0,
			GetAll = 1,
			AddNew = 2,
			Delete = 3,
			Update = 4,
			Members = 5,
			NonMembers = 6,
			AddToGroup = 7,
			RemoveFromGroup = 8
		}

		#endregion

		#region Protected Class Members

		protected SqlConnection _Cnn;

		#endregion

		#region Constructors

		/// <summary>
		/// This constructor leaves _Cnn null.
		/// </summary>
		protected BaseData()
		{
		}

		public BaseData(string vConnectionString)
		{
			_Cnn = new SqlConnection(vConnectionString);
		}

		#endregion

		#region Protected Methods

		protected abstract string GetStoredProc(SprocType eSprocType);

		#endregion

		#region Public Class Methods

		public DataTable GetIndividual(System.Guid vID)
		{
			return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.GetIndividual), ref _Cnn, new SqlParameter("@ID", vID));
		}

		public void Delete(System.Guid iID)
		{
			DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.Delete), ref _Cnn, new SqlParameter("@ID", iID));
		}

		/// <summary>
		/// Calls the Delete procedure once per element, in list order, and an empty list makes no
		/// calls.
		/// </summary>
		public void Delete(System.Collections.ArrayList iIDs)
		{
			int iID;
			for (iID = 0; iID <= iIDs.Count - 1; iID++)
				DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.Delete), ref _Cnn, new SqlParameter("@ID", iIDs[iID]));
		}

		public DataTable GetAll()
		{
			return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.GetAll), ref _Cnn);
		}

		#endregion
	}
}
