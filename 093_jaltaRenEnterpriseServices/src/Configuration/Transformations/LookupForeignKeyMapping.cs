/*
 * Extends a foreign-key mapping so that its reference table and column can be rewritten at run
 * time from an integer type code. A static constructor fills four hashtables once: two are keyed
 * by device type and two by sign variable source type, and each pair gives a table name and its
 * key column. PerformLookup picks a pair by the instance's lookup type string, casts the code to
 * that enum and writes both results into the inherited reference fields. The same instance
 * therefore reports whichever target the last lookup chose.
 */
using System.Collections;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	public sealed class LookupForeignKeyMapping : ForeignKeyMapping
	{
		private string m_LookupFieldName = string.Empty;
		/// <summary>
		/// The constructor always replaces this initializer with its argument, so an instance made
		/// with a null or unknown type string matches no case in PerformLookup.
		/// </summary>
		private string m_LookupType = LOOKUP_TYPE_DEVICETYPE;

		/// <summary>
		/// These tables are shared by all instances and filled only in the static constructor. Each
		/// pair must hold the same keys, or a lookup for a key missing from one of them sets that
		/// reference value to null.
		/// </summary>
		private static Hashtable m_DeviceTypeToTables = new Hashtable();
		private static Hashtable m_DeviceTypeToPkeys = new Hashtable();
		private static Hashtable m_SignVariableSourceTypeTypeToTables = new Hashtable();
		private static Hashtable m_SignVariableSourceTypeToPkeys = new Hashtable();

		/// <summary>
		/// This is the key column name for every entry except Schedule6120, which uses its own
		/// column.
		/// </summary>
		private const string FIELD_PKEY = "Pkey";

		/// <summary>
		/// The switch in PerformLookup compares against these values case-sensitively, so the
		/// lookup type string must match exactly.
		/// </summary>
		private const string LOOKUP_TYPE_DEVICETYPE	= "DEVICETYPE";
		private const string LOOKUP_TYPE_SIGNVARIABLESOURCETYPE	= "SIGNVARIABLESOURCETYPE";

		/// <summary>
		/// The reference table and column passed here hold only until PerformLookup runs with a
		/// matched type, which overwrites both.
		/// </summary>
		public LookupForeignKeyMapping(string foreignKeyColumnName, string referenceTableName, string referenceColumnName, Table parentTable, string lookupFieldName, string lookupType) : base(foreignKeyColumnName, referenceTableName, referenceColumnName, parentTable)
		{
			m_LookupFieldName = lookupFieldName;
			m_LookupType = lookupType;
		}

		public string LookupFieldName
		{
			get
			{
				return m_LookupFieldName;
			}
		}

		public string LookupType
		{
			get
			{
				return m_LookupType;
			}
		}

		/// <summary>
		/// A lookup type that matches neither constant changes nothing, leaving the values from
		/// construction or from the last lookup. Example: a device-type mapping given the code of
		/// DeviceTypes.Schedule6120 ends with ReferenceTableName tbl6120_SchedNameCode and
		/// ReferenceColumnName SCHEDNAMECODE.
		/// </summary>
		public void PerformLookup(int lookupValue)
		{
			switch (m_LookupType)
			{
				case LOOKUP_TYPE_DEVICETYPE :
					LookupByDeviceType(lookupValue);
					break;
				case LOOKUP_TYPE_SIGNVARIABLESOURCETYPE :
					LookupBySignVariableSourceType(lookupValue);
					break;
			}
		}

		/// <summary>
		/// Writes the protected base fields directly, because the base class exposes them only
		/// through getters.
		/// </summary>
		private void SetReferenceValues(string fieldName, string tableName)
		{
			m_ReferenceColumnName = fieldName;
			m_ReferenceTableName = tableName;
		}

		private void LookupBySignVariableSourceType(int lookupValue)
		{
			// The int is cast to the enum before indexing because the keys were added as boxed
			// enum values, and a boxed int never equals a boxed enum. For a code with no entry the
			// Hashtable indexer returns null, so both reference values become null.
			SetReferenceValues((string)m_SignVariableSourceTypeToPkeys[(jaltaRen.Lookup.WallSignVariableSourceTypes)lookupValue], (string)m_SignVariableSourceTypeTypeToTables[(jaltaRen.Lookup.WallSignVariableSourceTypes)lookupValue]);
		}

		private void LookupByDeviceType(int lookupValue)
		{
			// Works the same way over the device-type tables; a code absent from them sets both
			// references to null.
			SetReferenceValues((string)m_DeviceTypeToPkeys[(jaltaRen.Lookup.DeviceTypes)lookupValue], (string)m_DeviceTypeToTables[(jaltaRen.Lookup.DeviceTypes)lookupValue]);
		}

		/// <summary>
		/// Runs once before the class is first used, after the field initializers have created the
		/// four hashtables that the loaders fill. Hashtable.Add throws on a repeated key, which
		/// would surface here as a TypeInitializationException and leave the class unusable, so
		/// each key may be added to each table only once.
		/// </summary>
		static LookupForeignKeyMapping()
		{
			LoadDeviceTypeTablesHashTable();
			LoadDeviceTypePkeysHashTable();

			LoadSignVariableSourceTypeTablesHashTable();
			LoadSignVariableSourceTypePkeysHashTable();
		}

		/// <summary>
		/// Every sign variable source type uses the shared Pkey column.
		/// </summary>
		private static void LoadSignVariableSourceTypePkeysHashTable()
		{
			m_SignVariableSourceTypeToPkeys.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.AgentGroup, FIELD_PKEY);
			m_SignVariableSourceTypeToPkeys.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.Queue, FIELD_PKEY);
			m_SignVariableSourceTypeToPkeys.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.QueueGroup, FIELD_PKEY);
		}

		private static void LoadSignVariableSourceTypeTablesHashTable()
		{
			// These three table names are the same ones the device-type map gives for AgentGroup,
			// Queue and QueueGroup.
			m_SignVariableSourceTypeTypeToTables.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.AgentGroup, "tblConfig_AgentGroup");
			m_SignVariableSourceTypeTypeToTables.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.Queue, "tblConfig_Queue");
			m_SignVariableSourceTypeTypeToTables.Add(jaltaRen.Lookup.WallSignVariableSourceTypes.QueueGroup, "tblConfig_QueueGroup");
		}

		private static void LoadDeviceTypeTablesHashTable()
		{
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.AccountCode, "tblConfig_AccountCode");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Agent , "tblConfig_Agent");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.AgentGroup , "tblConfig_AgentGroup"); 
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.ANI, "tblConfig_ANI");

			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.DNIS, "tblConfig_DNIS");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.DNISGroup , "tblConfig_DNISGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Employee , "tblConfig_Employee");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.EmployeeGroup, "tblConfig_EmployeeGroup");

			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.VoiceExtension , "tblConfig_Extension");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup , "tblConfig_ExtensionGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Queue, "tblConfig_Queue");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.QueueGroup , "tblConfig_QueueGroup");

			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Team , "tblConfig_Team");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Trunk, "tblConfig_Trunk");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrunkGroup , "tblConfig_TrunkGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode , "tblConfig_MakeBusyReasonCode");

			// The skillset and skill types reuse the extension and extension-group tables, so
			// lookups for them resolve to the same targets as VoiceExtension and
			// VoiceExtensionGroup.
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.SkillsetDefinition, "tblConfig_Extension");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.SkillsetGroup, "tblConfig_ExtensionGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.SkillDefinition , "tblConfig_Extension");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.SkillGroup , "tblConfig_ExtensionGroup");

			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueVoiceCallbackQueue, "tblConfig_IQueueVoiceCallbackQueue");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueVoiceCallbackQueueGroup, "tblConfig_IQueueVoiceCallbackQueueGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueExitReason, "tblConfig_IQueueExitReason");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueActionGroup, "tblConfig_IQueueActionGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueActionGroupMember, "tblConfig_IQueueActionGroupMembers");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueWebCallbackQueue, "tblConfig_IQueueWebCallbackQueue");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.IQueueWebCallbackQueueGroup, "tblConfig_IQueueWebCallbackQueueGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Schedule6120, "tbl6120_SchedNameCode");
			
			// These two resolve to tblEnterpriseConfig_ tables. Any new device type needs a line
			// here and a matching line in LoadDeviceTypePkeysHashTable.
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Site, "tblEnterpriseConfig_Site"); 
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.MediaServer, "tblEnterpriseConfig_Node"); 
			
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.Division, "tblConfig_Division");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficRoutePlan, "tblConfig_Traffic_RoutePlan");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficRouteList, "tblConfig_Traffic_RouteList");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficRoute, "tblConfig_Traffic_Route");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendantGroup, "tblConfig_Traffic_AttendantGroup");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendantConsole, "tblConfig_Traffic_AttendantConsole");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendant, "tblConfig_Traffic_Attendant");
			m_DeviceTypeToTables.Add(jaltaRen.Lookup.DeviceTypes.TrafficDTMFGroup, "tblConfig_Traffic_DTMFGroup");
		}

		/// <summary>
		/// This must list the same device types as LoadDeviceTypeTablesHashTable. A type left out
		/// here looks up a null key column, while its table name still resolves.
		/// </summary>
		private static void LoadDeviceTypePkeysHashTable()
		{
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.AccountCode, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Agent , FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.AgentGroup , FIELD_PKEY); 
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.ANI, FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.DNIS, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.DNISGroup , FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Employee , FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.EmployeeGroup , FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.VoiceExtension, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.VoiceExtensionGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Queue, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.QueueGroup, FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Team, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Trunk, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrunkGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.MakeBusyReasonCode, FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.SkillsetDefinition, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.SkillsetGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.SkillDefinition, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.SkillGroup, FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueVoiceCallbackQueue, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueVoiceCallbackQueueGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueExitReason, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueActionGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueActionGroupMember, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueWebCallbackQueue, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.IQueueWebCallbackQueueGroup, FIELD_PKEY);
			// Schedule6120's table is keyed by SCHEDNAMECODE, so this entry does not use
			// FIELD_PKEY.
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Schedule6120, "SCHEDNAMECODE");

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Site, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.MediaServer, FIELD_PKEY);

			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.Division, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficRoutePlan, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficRouteList, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficRoute, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendantGroup, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendantConsole, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficAttendant, FIELD_PKEY);
			m_DeviceTypeToPkeys.Add(jaltaRen.Lookup.DeviceTypes.TrafficDTMFGroup, FIELD_PKEY);
		}
	}
}
