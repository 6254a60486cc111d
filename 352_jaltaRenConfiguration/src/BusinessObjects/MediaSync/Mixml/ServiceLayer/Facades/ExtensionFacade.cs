/*
 * Creates, updates and deletes PBX extensions through one Mixml node, writing to a multiline
 * table, a user configuration table chosen by GDM mode, the extension data table and the
 * directory. The public Update acts only on extensions found in the extension data table and keeps
 * the row's current hot desk flag. InsertUpdate inserts when no multiline row exists and otherwise
 * updates with the caller's hot desk flag. Both routes end in a private Update that checks the
 * type change, adjusts the service level, may write a preliminary row, then writes the edited
 * multiline row. Delete detaches the number from hunt groups and set keys before removing the
 * entity.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class ExtensionFacade : MixmlConnectorFacade
	{
		private const string mTableName = "CUS_SX2K_IP_MULTILINE";

		/// <summary>
		/// Set only in Initialize from the GDM flag; used for inserts, schema reads and service
		/// level lookups.
		/// </summary>
		private string mUserConfigTableName;
		/// <summary>
		/// Built on this facade's own node, so hunt group changes go through the same connection.
		/// </summary>
		private HuntGroupFacade mHuntGroupFacade;

		public ExtensionFacade(string ipAddress, string userName, string password, bool isInGdmMode)
			: base(ipAddress, userName, password, isInGdmMode)
		{
			// Both constructors must call Initialize, because the user config table name and hunt
			// group facade are assigned nowhere else.
			Initialize(isInGdmMode);
		}

		internal ExtensionFacade(MixmlConnectorNode node, bool isInGdmMode)
			: base(node, isInGdmMode)
		{
			Initialize(isInGdmMode);
		}

		public void Update(string dialable, PbxDeviceName name, bool shouldUpdateName, int classOfService, int classOfRestriction, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, PbxExtensionType pbxExtensionType, bool forceToTrustedServiceLevel, bool acdEnabled, string integratedSoftphonePassword)
		{
			try
			{
				// Existence is checked in SX2K_EXT_DATA, not the multiline table; an absent
				// extension makes this call do nothing.
				if (ExtensionExists(dialable))
				{
					DataRow dr = GetMultilineRow(dialable);

					// The hot desk flag is read from the current row rather than taken from the
					// caller, so this path keeps the extension's hot desk state.
					Update(dr, dialable, name, shouldUpdateName, classOfService, classOfRestriction, MixmlUtility.ReadPbxBool(dr, "Hot Desk User"), hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, pbxExtensionType, forceToTrustedServiceLevel, acdEnabled, integratedSoftphonePassword);
				}
			}
			catch (MixmlException m)
			{
				Logger.Log(this, Level.Error, "Update to the PBX failed:  {0}", m);
				// Rethrown after logging so callers still see the failure.
				throw;
			}
		}

		public void InsertUpdate(string dialable, PbxDeviceName name, bool shouldUpdateName, int classOfService, int classOfRestriction, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, PbxExtensionType pbxExtensionType, bool isHotdeskUser, bool acdEnabled, bool forceToTrustedServiceLevel, string integratedSoftphonePassword)
		{
			try
			{
				DataRow dr = GetMultilineRow(dialable);

				// No multiline row means the number is treated as new and goes through Insert,
				// which first checks that the dialable is free.
				if (dr == null)
				{
					Insert(dialable, classOfService, classOfRestriction, name, shouldUpdateName, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, pbxExtensionType, isHotdeskUser, acdEnabled, forceToTrustedServiceLevel, integratedSoftphonePassword);
				}
				else
				{
					Update(dr, dialable, name, shouldUpdateName, classOfService, classOfRestriction, isHotdeskUser, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, pbxExtensionType, forceToTrustedServiceLevel, acdEnabled, integratedSoftphonePassword);
				}
			}
			catch (MixmlException m)
			{
				Logger.Log(this, Level.Error, "InsertUpdate to the PBX failed:  {0}", m);
				throw;
			}
		}

		public void Delete(string dialable, bool shouldUpdateName)
		{
			try
			{
				DataRow multilineRow = GetMultilineRow(dialable);

				if (multilineRow != null)
				{
					// Hunt group membership and set keys are cleared first, and the entity itself
					// is deleted last.
					RemoveFromHuntGroups(dialable);
					DeleteSetKeys(dialable);
					DeleteEntity(dialable, PbxDeviceName.FromDb(null), mTableName, shouldUpdateName, multilineRow);
				}
			}
			catch (MixmlException m)
			{
				Logger.Log(this, Level.Error, "Couldn't delete extension from PBX:  {0}", m);
				throw;
			}
		}

		private void Update(DataRow multilineRow, string dialable, PbxDeviceName name, bool shouldUpdateName, int classOfService, int classOfRestriction, bool isHotDeskUser, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, PbxExtensionType newExtensionType, bool forceToTrustedServiceLevel, bool acdEnabled, string integratedSoftphonePassword)
		{
			// Falls back to 0 when the device type field cannot be read.
			PbxExtensionType currentExtensionType = (PbxExtensionType)MixmlUtility.ReadPbxInt(multilineRow, "Device type", 0);
			if (!IsValidTypeChange(currentExtensionType, newExtensionType))
			{
				throw new MixmlException($"Cannot change from type {currentExtensionType} to {newExtensionType}"); 
			}

			// An Unknown type means no type change is requested, and the service level is then
			// left alone.
			if (newExtensionType != PbxExtensionType.Unknown)
			{
				// SetServiceLevel writes any changed service level and ACD flag back into
				// multilineRow, so the clone taken below starts from the values already on the
				// PBX.
				SetServiceLevel(dialable, forceToTrustedServiceLevel, acdEnabled, multilineRow);
			}

			if (multilineRow != null)
			{
				AssertExternalHotdeskMatch(dialable, isHotDeskUser, hasExternalHotDeskLicense);
				// Unknown is resolved to the current type, so the type comparison below sees no
				// change.
				newExtensionType = newExtensionType == PbxExtensionType.Unknown ? currentExtensionType : newExtensionType;
				DataRow editRow = DataSetUtil.Clone(multilineRow);
				bool existingAcdSetting = MixmlUtility.ReadPbxBool(multilineRow, "ACD Enabled");
				if (currentExtensionType != newExtensionType)
				{
					if (newExtensionType == PbxExtensionType.NoDevice && existingAcdSetting)
					{
						// Move to no device with ACD enabled will cause an exception on MiVoice Business. So it's necessary to turn off ACD first.
						Logger.Log(this, Level.Info, "Removing ACD enabled from extension before intended update.", Array.Empty<object>());
						editRow["ACD Enabled"] = false;
						// The original row serves as the old values and editRow as the new ones;
						// editRow then matches the PBX state and becomes the old values for the
						// final write.
						mMixmlNode.UpdateRow(mTableName, multilineRow, editRow);
					}
					else if (currentExtensionType == PbxExtensionType.NoDevice && acdEnabled)
					{
						Logger.Log(this, Level.Info, "Issuing type change for extension before intended update.", Array.Empty<object>());
						// ACD change cannot be accepted on move from No Device, so it gets put in the edit callback below rather
						// 	and the Hot Desk setting needs to be turned off.
						editRow["Device type"] = newExtensionType;
						editRow["Hot Desk User"] = false;
						mMixmlNode.UpdateRow(mTableName, multilineRow, editRow);
					}
				}
				// editRow supplies the old values and an edited clone of it supplies the new ones,
				// so any preliminary write above is already reflected on both sides.
				mMixmlNode.UpdateRow(mTableName, editRow, EditCriteria(DataSetUtil.Clone(editRow), newExtensionType, isHotDeskUser, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, acdEnabled, integratedSoftphonePassword));
			}
			
			
			// These run even when multilineRow is null, so class of service, restriction and
			// directory name are still updated.
			UpdateExtensionData(dialable, classOfService, classOfRestriction);
			UpdateDirectory(dialable, name, shouldUpdateName);
		}

		/// <summary>
		/// Allows no change (Unknown or the same type) and switching either way between Ip5020 and
		/// NoDevice; for example, Ip5020 to Ip5020 passes, while a move between two other distinct
		/// known types throws in Update.
		/// </summary>
		private static bool IsValidTypeChange(PbxExtensionType currentType, PbxExtensionType newType)
		{
			return newType == PbxExtensionType.Unknown ||
					currentType == newType ||
					(currentType == PbxExtensionType.Ip5020 && newType == PbxExtensionType.NoDevice) ||
					(currentType == PbxExtensionType.NoDevice && newType == PbxExtensionType.Ip5020);
		}

		private DataRow GetExtensionDataRow(string dialable)
		{
			return mMixmlNode.GetRow("SX2K_EXT_DATA", new SearchPair("Number", dialable));
		}

		private DataRow GetMultilineRow(string dialable)
		{
			// Returns the first matching row, or null when none exists.
			return mMixmlNode.FindRows(mTableName, 1, new SearchPair("Number", dialable)).FirstOrDefault();
		}

		private void Insert(string dialable, int classOfService, int classOfRestriction, PbxDeviceName name, bool shouldUpdateName, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, PbxExtensionType pbxExtensionType, bool hotdeskUser, bool acdEnabled, bool forceToTrustedServiceLevel, string integratedSoftphonePassword)
		{
			AssertDialableIsFree(dialable);
			AssertExternalHotdeskMatch(dialable, hotdeskUser, hasExternalHotDeskLicense);

			mMixmlNode.InsertRow(mUserConfigTableName, EditCriteria(dialable, classOfService, classOfRestriction, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, pbxExtensionType, hotdeskUser, acdEnabled, forceToTrustedServiceLevel, integratedSoftphonePassword));
			// The multiline row is looked up again after the insert, because the insert targets
			// the user config table.
			UpdateIfExists(GetMultilineRow(dialable), "IP License Type", 2);


			UpdateExtensionData(dialable, classOfService, classOfRestriction);
			UpdateDirectory(dialable, name, shouldUpdateName);
			// Passes null because there is no cached multiline row to keep in step.
			SetServiceLevel(dialable, forceToTrustedServiceLevel, acdEnabled, null);
		}

		/// <summary>
		/// An external hot desk license is only allowed on a hot desk user; any other combination
		/// passes.
		/// </summary>
		private static void AssertExternalHotdeskMatch(string dialable, bool isHotdeskUser, bool hasExternalHotDeskLicense)
		{
			if (!isHotdeskUser && hasExternalHotDeskLicense)
			{
				throw new NonHotdeskExternalLicenseException(dialable);
			}
		}

		private DataRow EditCriteria(string dialable, int classOfService, int classOfRestriction, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, PbxExtensionType pbxExtensionType, bool isHotDeskUser, bool acdEnabled, bool forceToTrustedServiceLevel, string integratedSoftphonePassword)
		{
			// Built from the user config table schema, so the static EditCriteria below uses that
			// table's column names.
			DataRow dr = mMixmlNode.ReadTableSchema(mUserConfigTableName).NewRow();

			dr["Number"] = dialable;
			dr["Line Type"] = 1; //Added managed extensions (line not registered to the switch)
			dr["Interconnect Number"] = 1;	// These settings are to prevent Hot Desk errors that occur otherwise
			dr["Language"] = 1;
			dr["Tenant Number"] = 1;
			dr["Max Call History Records"] = 0;
			dr["Service Level"] = forceToTrustedServiceLevel ? ServiceLevel.Trusted : ServiceLevel.Full;

			dr["Class Of Service - Day"] = classOfService;
			dr["Class Of Service - Night1"] = classOfService;
			dr["Class Of Service - Night2"] = classOfService;

			// A restriction of zero or less becomes 1; for example, 0 or -3 is written as 1 for
			// all three periods.
			if (classOfRestriction <= 0)
			{
				classOfRestriction = 1;
			}

			dr["Class Of Restriction - Day"] = classOfRestriction;
			dr["Class Of Restriction - Night1"] = classOfRestriction;
			dr["Class Of Restriction - Night2"] = classOfRestriction;

			dr["Call Coverage Service Number"] = 1;
			return EditCriteria(dr, pbxExtensionType, isHotDeskUser, hasExternalHotDeskLicense, externalHotDeskNumber, externalHotDeskDialingPrefix, acdEnabled, integratedSoftphonePassword);
		}

		/// <summary>
		/// User config tables name the columns "Device Type" and "Hot Desking User", while the
		/// multiline table uses "Device type" and "Hot Desk User", so the table name picks the set
		/// of columns.
		/// </summary>
		private static DataRow EditCriteria(DataRow multilineRow, PbxExtensionType extensionType, bool isHotDeskUser, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, bool acdEnabled, string integratedSoftphonePassword)
		{
			if (multilineRow.Table.TableName == "CUS_GDM_USER_CONFIGURATION" || multilineRow.Table.TableName == "CUS_USER_CONFIG")
			{
				multilineRow["Device Type"] = (int)extensionType;
				// A false flag writes None (no change) rather than No, which would clear hot desking.
				multilineRow["Hot Desking User"] = isHotDeskUser ? HotDeskingUserType.Yes : HotDeskingUserType.None;
				multilineRow["ACD Enabled"] = acdEnabled;
				multilineRow["User PIN"] = integratedSoftphonePassword;
				// The external hot desk values are written only when the schema has these columns;
				// otherwise those arguments are ignored.
				if (multilineRow.Table.Columns.Contains("External Hot Desk User License"))
				{
					multilineRow["External Hot Desk User License"] = hasExternalHotDeskLicense;
					multilineRow["Hot Desk User External Number"] = externalHotDeskNumber;
					multilineRow["Hot Desk User External Dialing Prefix"] = externalHotDeskDialingPrefix;
				}
				return multilineRow;
			}

			multilineRow["Device type"] = (int)extensionType;
			multilineRow["Hot Desk User"] = isHotDeskUser ? HotDeskingUserType.Yes : HotDeskingUserType.None;
			multilineRow["ACD Enabled"] = acdEnabled;
			multilineRow["User PIN"] = integratedSoftphonePassword;
			if (multilineRow.Table.Columns.Contains("External Hot Desk User License"))
			{
				multilineRow["External Hot Desk User License"] = hasExternalHotDeskLicense;
				multilineRow["Hot Desk User External Number"] = externalHotDeskNumber;
				multilineRow["Hot Desk User External Dialing Prefix"] = externalHotDeskDialingPrefix;
			}
			return multilineRow;
		}

		private bool ExtensionExists(string dialable)
		{
			return GetExtensionDataRow(dialable) != null;
		}

		private void UpdateExtensionData(string dialable, int classOfService, int classOfRestriction)
		{
			DataRow dr = GetExtensionDataRow(dialable);

			if (dr != null)
			{
				DataRow newRow = DataSetUtil.Clone(dr);

				newRow["Class of Service - Day"] = classOfService;
				newRow["Class of Service - Night1"] = classOfService;
				newRow["Class of Service - Night2"] = classOfService;

				// Unlike a new user config row, a restriction of zero or less leaves the existing
				// restriction values unchanged rather than forcing 1.
				if (classOfRestriction > 0)
				{
					newRow["Class of Restriction - Day"] = classOfRestriction;
					newRow["Class of Restriction - Night1"] = classOfRestriction;
					newRow["Class of Restriction - Night2"] = classOfRestriction;
				}
				mMixmlNode.UpdateRow("SX2K_EXT_DATA", dr, newRow);
			}
		}

		private void DeleteSetKeys(string dialable)
		{
			// Walks buttons 2 through 144 and stops at the first button with no row, treating that
			// as the end of the key list.
			for (int i = 2; i <= 144; i++)
			{
				DataRow keyRow = mMixmlNode.GetRow("CUS_WEBSET_MULTIKEY", new SearchPair("Directory Number", dialable), new SearchPair("Button Number", i.ToString()));
				if (keyRow == null)
				{
					break;
				}
				// Keys with line type 0 have no line assigned and are skipped.
				if (MixmlUtility.ReadPbxInt(keyRow, "Line Type", 0) != 0)
				{
					// The number on the button is removed from the directory before the key is
					// cleared.
					RemoveNumberFromDirectory(MixmlUtility.ReadField(keyRow, "Button Directory Number", ""), true);
					DataRow newRow = DataSetUtil.Clone(keyRow);
					newRow["Line Type"] = 0;
					newRow["Button Directory Number"] = null;
					mMixmlNode.UpdateRow("CUS_WEBSET_MULTIKEY", keyRow, newRow);
				}
			}
		}

		private void SetServiceLevel(string dialable, bool forceToTrustedServiceLevel, bool acdEnabled, DataRow multilineRow)
		{
			DataRow userConfigRow = mMixmlNode.GetRow(mUserConfigTableName, new SearchPair("Number", dialable));

			if (userConfigRow != null && userConfigRow.Table.Columns.Contains("Service Level"))
			{
				ServiceLevel currentServiceLevel = (ServiceLevel)userConfigRow["Service Level"];
				// For example, current Full with forceToTrusted true gives Trusted, but with
				// acdEnabled also true it reverts to Full, so nothing is written.
				ServiceLevel newServiceLevel = forceToTrustedServiceLevel ? ServiceLevel.Trusted : currentServiceLevel;
				if (acdEnabled && newServiceLevel == ServiceLevel.Trusted)
				{
					newServiceLevel = ServiceLevel.Full;
				}

				// Writes only when the level actually changes.
				if (!currentServiceLevel.Equals(newServiceLevel))
				{
					DataRow newRow = DataSetUtil.Clone(userConfigRow);
					newRow["Service Level"] = (int)newServiceLevel;
					if (newServiceLevel == ServiceLevel.Trusted)
					{
						// A Trusted level is always written with ACD turned off.
						newRow["ACD Enabled"] = false;
					}
					mMixmlNode.UpdateRow(mUserConfigTableName, userConfigRow, newRow);
					if (multilineRow != null)
					{
						// Mirrors the written values into the caller's cached row so later clones
						// of it agree with the PBX.
						multilineRow["Service Level"] = newRow["Service Level"];
						multilineRow["ACD Enabled"] = MixmlUtility.ReadPbxBool(newRow, "ACD Enabled");
					}
				}
			}
		}

		private static string GetUserConfigTableName(bool isInGdmMode)
		{
			return isInGdmMode ? "CUS_GDM_USER_CONFIGURATION" : "CUS_USER_CONFIG";
		}

		private void RemoveFromHuntGroups(string dialable)
		{
			var rows = mMixmlNode.FindRows("CUS_HUNT_GROUP_DATA", new SearchPair("Number", dialable));
			foreach (DataRow row in rows)
			{
				// Each hunt group holding this number has the member removed through the hunt
				// group facade.
				string huntGroupDialable = MixmlUtility.ReadField(row, "Hunt Group", "");
				mHuntGroupFacade.DeleteMember(huntGroupDialable, dialable);
			}
		}

		private void Initialize(bool isInGdmMode)
		{
			mUserConfigTableName = GetUserConfigTableName(isInGdmMode);
			mHuntGroupFacade = new HuntGroupFacade(mMixmlNode, isInGdmMode);
		}
	}
}
