/*
 * Stores a user's language and list-size preferences. AddNew and both Update overloads call the
 * same insert-or-update procedure, and they differ only in whether @PKey and
 * @HammerEmployeeAssociations are sent. getStoredProc supplies the delete and read procedures for
 * inherited operations.
 */
namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Summary description for UserPreferencesRole.
	/// </summary>
	public class UserPreferencesRole : BaseDeviceData
	{
		private const string SPROC_PARAM_USER = "@User";
		private const string SPROC_PARAM_LANGUAGE = "@Language";


		public UserPreferencesRole(string vstrConnString) : base(vstrConnString)
		{
		}

		public System.Guid AddNew(System.Guid vintUser, int vintLanguage, int ItemsToList)
		{
			return DataUtilities.ExecuteSprocAddNew("proc_Config_Employee_Attributes_Preferences_InsertUpdate", _objCNN, new System.Data.SqlClient.SqlParameter(SPROC_PARAM_USER, vintUser), new System.Data.SqlClient.SqlParameter(SPROC_PARAM_LANGUAGE, vintLanguage), new System.Data.SqlClient.SqlParameter("@ItemsToList", ItemsToList));
		}

		public void Update(System.Guid vintPKey, System.Guid vintUser, int vintLanguage, int ItemsToList)
		{
			// Sends @PKey along with the same user, language and list-size values that AddNew
			// sends.
			DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_Attributes_Preferences_InsertUpdate", ref this._objCNN, new System.Data.SqlClient.SqlParameter(SPROC_PARAM_USER, vintUser), new System.Data.SqlClient.SqlParameter(SPROC_PARAM_LANGUAGE, vintLanguage), new System.Data.SqlClient.SqlParameter("@PKey", vintPKey), new System.Data.SqlClient.SqlParameter("@ItemsToList", ItemsToList));
		}

		public void Update(System.Guid vintPKey, System.Guid vintUser, int vintLanguage, int ItemsToList, bool HammmerAssociations)
		{
			// Math.Abs(-Convert.ToInt32(flag)) turns true into 1 (1, negated to -1, then back to
			// 1) and false into 0, so the procedure always receives 0 or 1.
			DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_Attributes_Preferences_InsertUpdate", ref this._objCNN, new System.Data.SqlClient.SqlParameter(SPROC_PARAM_USER, vintUser), new System.Data.SqlClient.SqlParameter(SPROC_PARAM_LANGUAGE, vintLanguage), new System.Data.SqlClient.SqlParameter("@PKey", vintPKey), new System.Data.SqlClient.SqlParameter("@ItemsToList", ItemsToList), new System.Data.SqlClient.SqlParameter("@HammerEmployeeAssociations", System.Math.Abs(-System.Convert.ToInt32(HammmerAssociations))));
		}

		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			// Starts empty, so any operation other than the three listed returns "" rather than
			// throwing. getAll and getIndividual share one procedure.
			string getStoredProc2 = "";
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					getStoredProc2 = "proc_Config_Employee_Attributes_Preferences_Delete";
					break;
				case enuStoredProcName.getAll:
					getStoredProc2 = "proc_Config_Employee_Attributes_Preferences_Get";
					break;
				case enuStoredProcName.getIndividual:
					getStoredProc2 = "proc_Config_Employee_Attributes_Preferences_Get";
					break;
				default:
					break;
			}
			return getStoredProc2;
		}

	}
}
