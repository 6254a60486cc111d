/*
 * Writes ACD system options and the feature access code to the PBX. Each method clones the first
 * row of its table, edits the clone and passes both rows to UpdateRow.
 */
using System;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class SystemOptionsFacade : MixmlConnectorFacade
	{
		public SystemOptionsFacade(string ipAddress, string userName, string password, bool isInGdmMode)
			: base(ipAddress, userName, password, isInGdmMode)
		{ }

		public void UpdateSystemOptions(int acdRealTimeEventsFeatureLevel, bool acdMakeLastAgentUnavailableOnNoAnswer, bool acdMakeBusyWalkAwayCodes, string setRegistrationAccessCode, string setReplacementAccessCode)
		{
			var previousSettingsTable = mMixmlNode.ReadTable("CUS_SYSTEM_OPTIONS");
			// The column name for the make-last-agent-unavailable flag is resolved from the table
			// itself through MixmlConsts rather than hard-coded.
			string makeAgentUnavailableColumnName = MixmlConsts.SystemOptionsFields.GetUnavailableColumnName(previousSettingsTable);
			var system = previousSettingsTable.Rows[0];
			var updatedSettingsTable = DataSetUtil.Clone(system);

			updatedSettingsTable["ACD Real Time Events Feature Level"] = acdRealTimeEventsFeatureLevel.ToString();
			// Convert.ToInt32 turns true into "1" and false into "0".
			updatedSettingsTable[makeAgentUnavailableColumnName] = Convert.ToInt32(acdMakeLastAgentUnavailableOnNoAnswer).ToString();
			updatedSettingsTable["ACD Make Busy Walk Away Codes"] = Convert.ToInt32(acdMakeBusyWalkAwayCodes).ToString();
			updatedSettingsTable["Set Registration Access Code"] = setRegistrationAccessCode;
			updatedSettingsTable["Set Replacement Access Code"] = setReplacementAccessCode;

			mMixmlNode.UpdateRow("CUS_SYSTEM_OPTIONS", system, updatedSettingsTable);
		}

		/// <summary>
		/// Sets only Primary Code in the first row of SX2K_FAC; all other columns and rows keep
		/// their values.
		/// </summary>
		public void UpdateFeatureAccessCode(string acdSilentMonitorFeatureAccessCode)
		{
			var previousSettingsRows = mMixmlNode.ReadTable("SX2K_FAC");
			var previousFeatureAccessCode = previousSettingsRows.Rows[0];
			var updatedFeatureAccessCode = DataSetUtil.Clone(previousFeatureAccessCode);
			updatedFeatureAccessCode["Primary Code"] = acdSilentMonitorFeatureAccessCode;
			mMixmlNode.UpdateRow("SX2K_FAC", previousFeatureAccessCode, updatedFeatureAccessCode);
		}
	}
}
