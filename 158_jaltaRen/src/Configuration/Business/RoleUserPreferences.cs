/*
 * Stores a user's language and list-size preferences and moves them between a DataTable row and
 * the UserPreferencesRole data object. The loading constructor fills the fields at once, and the
 * add, update and delete methods pass them on.
 */
using System;
using jaltaRen.Configuration.Data;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public class RoleUserPreferences : YSCRole
	{
		private UserPreferencesRole _UserPrefData;
		private Guid _intUser;
		private int _intLanguage;
		private int _ItemsToList;

		public RoleUserPreferences(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_UserPrefData = new UserPreferencesRole(_ConnString);
		}

		public RoleUserPreferences(int vintUserID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_UserPrefData = new UserPreferencesRole(_ConnString);
			DataTable pData = _UserPrefData.getIndividual(vintUserID);
			// Only a null result is rejected; for example, ID 42 gives "User ID 42 not valid.". An
			// empty table reaches FillRoleData and clears the fields.
			if (pData == null)
			{
				throw new Exception("User ID " + Conversions.ToString(vintUserID) + " not valid.");
			}
			FillRoleData(pData);
		}

		public override bool AddRole()
		{
			_intID = _UserPrefData.AddNew(_intUser, _intLanguage, _ItemsToList);
			return false;
		}

		public bool AddRole(Guid vintUser, int vintLanguage)
		{
			// The item count comes from the current field, which is 0 on an object built with the
			// connection-string constructor.
			_intID = _UserPrefData.AddNew(vintUser, vintLanguage, _ItemsToList);
			_intLanguage = vintLanguage;
			_intUser = vintUser;
			return false;
		}

		public override bool DeleteRole()
		{
			_UserPrefData.Delete(_intID);
			return false;
		}

		public override bool UpdateRole()
		{
			_UserPrefData.Update(_intID, _intUser, _intLanguage, _ItemsToList);
			return false;
		}

		internal override void FillRoleData(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_intID = (Guid)vData.Rows[0]["PKey"];
				_intLanguage = Conversions.ToInteger(Interaction.IIf(vData.Rows[0]["FKLanguage"] == DBNull.Value, 0, vData.Rows[0]["FKLanguage"]));
				_intUser = (Guid)vData.Rows[0]["FKUser"];
				_ItemsToList = Conversions.ToInteger(vData.Rows[0]["ItemsToList"]);
			}
			else
			{
				// _ItemsToList is not reset here, so a reused object keeps its previous count.
				_intID = System.Guid.Empty;
				_intLanguage = 0;
				_intUser = System.Guid.Empty;
			}
		}

		public override void Dispose()
		{
			_UserPrefData.Dispose();
		}
	}

}
