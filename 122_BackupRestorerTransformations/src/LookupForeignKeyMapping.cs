/*
 * Extends a foreign-key mapping whose referenced table and column are not fixed in the
 * configuration but chosen per value at run time. A static constructor fills two pairs of
 * Hashtables once per process: one pair keyed by DeviceTypes and one by
 * WallSignVariableSourceTypes, each giving a table name and a key column name. TablesConfiguration
 * creates these mappings with empty reference names. A caller then passes the looked-up integer to
 * PerformLookup, which picks a pair of tables by the lookup type string and overwrites the
 * inherited reference table and column. Until PerformLookup runs, ReferenceTableName and
 * ReferenceColumnName stay empty.
 */
using System.Collections.Generic;
using jaltaRen.Lookup;
using System.Collections;

namespace BackupRestorer.Transformations
{
	public sealed class LookupForeignKeyMapping : ForeignKeyMapping
	{
		#region Local Variables
		/// <summary>
		/// Name of the field holding the value to look up, as read from the lookupfieldname
		/// attribute; this class only stores and exposes it.
		/// </summary>
		private string				m_LookupFieldName	= string.Empty;
		/// <summary>
		/// Selects which pair of tables PerformLookup uses; the constructor always replaces this
		/// initial value.
		/// </summary>
		private string				m_LookupType		= LOOKUP_TYPE_DEVICETYPE;

		/// <summary>
		/// Static tables shared by all instances and filled once by the static constructor; each
		/// DeviceTypes key maps to a table name here and to its key column in m_DeviceTypeToPkeys.
		/// </summary>
		private static Hashtable	m_DeviceTypeToTables;
		private static Hashtable	m_DeviceTypeToPkeys;

		/// <summary>
		/// Same scheme for WallSignVariableSourceTypes, which has three entries in each table.
		/// </summary>
		private static Hashtable	m_SignVariableSourceTypeTypeToTables;
		private static Hashtable	m_SignVariableSourceTypeToPkeys;
		#endregion

		#region Constants
		/// <summary>
		/// Matched against the lookuptype attribute exactly and case-sensitively in PerformLookup.
		/// </summary>
		private const string		LOOKUP_TYPE_DEVICETYPE				= "DEVICETYPE";
		private const string		LOOKUP_TYPE_SIGNVARIABLESOURCETYPE	= "SIGNVARIABLESOURCETYPE";
		private const string		FIELD_PKEY							= "Pkey";
		#endregion

		#region Static Constructor
		/// <summary>
		/// Hashtable.Add throws ArgumentException on a key already present, so a repeated key in
		/// any loader would make the type initializer fail and leave the class unusable.
		/// </summary>
		static LookupForeignKeyMapping()
		{
			m_DeviceTypeToTables					= new Hashtable();
			m_DeviceTypeToPkeys						= new Hashtable();

			m_SignVariableSourceTypeTypeToTables	= new Hashtable();
			m_SignVariableSourceTypeToPkeys			= new Hashtable();

			LoadDeviceTypeTablesHashTable();
			LoadDeviceTypePkeysHashTable();

			LoadSignVariableSourceTypeTablesHashTable();
			LoadSignVariableSourceTypePkeysHashTable();
		}

		private static void LoadSignVariableSourceTypePkeysHashTable()
		{
			m_SignVariableSourceTypeToPkeys.Add( WallSignVariableSourceTypes.AgentGroup,				FIELD_PKEY );
			m_SignVariableSourceTypeToPkeys.Add( WallSignVariableSourceTypes.Queue,						FIELD_PKEY );
			m_SignVariableSourceTypeToPkeys.Add( WallSignVariableSourceTypes.QueueGroup,				FIELD_PKEY );
		}

		private static void LoadSignVariableSourceTypeTablesHashTable()
		{
			m_SignVariableSourceTypeTypeToTables.Add( WallSignVariableSourceTypes.AgentGroup,				"tblConfig_AgentGroup" );
			m_SignVariableSourceTypeTypeToTables.Add( WallSignVariableSourceTypes.Queue,					"tblConfig_Queue" );
			m_SignVariableSourceTypeTypeToTables.Add( WallSignVariableSourceTypes.QueueGroup,				"tblConfig_QueueGroup" );
		}

		/// <summary>
		/// Several device types share one table; for example VoiceExtension and VoiceMailExtension
		/// both map to tblConfig_Extension, so the table name alone does not identify the device
		/// type.
		/// </summary>
		private static void LoadDeviceTypeTablesHashTable()
		{
			m_DeviceTypeToTables.Add( DeviceTypes.AccountCode,				"tblConfig_AccountCode" );
			m_DeviceTypeToTables.Add( DeviceTypes.Agent,					"tblConfig_Agent" );
			m_DeviceTypeToTables.Add( DeviceTypes.AgentGroup,				"tblConfig_AgentGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.ANI,						"tblConfig_ANI" );
			m_DeviceTypeToTables.Add( DeviceTypes.DNIS,						"tblConfig_DNIS" );
			m_DeviceTypeToTables.Add( DeviceTypes.DNISGroup,				"tblConfig_DNISGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.Employee,					"tblConfig_Employee" );
			m_DeviceTypeToTables.Add( DeviceTypes.EmployeeGroup,			"tblConfig_EmployeeGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.VoiceExtension,				"tblConfig_Extension" );
			m_DeviceTypeToTables.Add( DeviceTypes.VoiceExtensionGroup,			"tblConfig_ExtensionGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.Queue,					"tblConfig_Queue" );
			m_DeviceTypeToTables.Add( DeviceTypes.QueueGroup,				"tblConfig_QueueGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.Team,						"tblConfig_Team" );
			m_DeviceTypeToTables.Add( DeviceTypes.Trunk,					"tblConfig_Trunk" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrunkGroup,				"tblConfig_TrunkGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.MakeBusyReasonCode,		"tblConfig_MakeBusyReasonCode" );
			m_DeviceTypeToTables.Add( DeviceTypes.VoiceMailExtension,					"tblConfig_Extension" );
			m_DeviceTypeToTables.Add( DeviceTypes.VoiceMailExtensionGroup,				"tblConfig_ExtensionGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.Schedule6120,				"tbl6120_SchedNameCode" );
			m_DeviceTypeToTables.Add( DeviceTypes.Site,						"tblEnterpriseConfig_Site" );
			m_DeviceTypeToTables.Add( DeviceTypes.MediaServer,						"tblEnterpriseConfig_Node" );
			m_DeviceTypeToTables.Add( DeviceTypes.Division,					"tblConfig_Division" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficRoutePlan,				"tblConfig_Traffic_RoutePlan" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficRouteList,				"tblConfig_Traffic_RouteList" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficRoute,					"tblConfig_Traffic_Route" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficAttendantGroup,		"tblConfig_Traffic_AttendantGroup" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficAttendantConsole,		"tblConfig_Traffic_AttendantConsole" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficAttendant,			"tblConfig_Traffic_Attendant" );
			m_DeviceTypeToTables.Add( DeviceTypes.TrafficDTMFGroup,				"tblConfig_Traffic_DTMFGroup" );
		}

		private static void LoadDeviceTypePkeysHashTable()
		{
			m_DeviceTypeToPkeys.Add( DeviceTypes.AccountCode,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Agent,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.AgentGroup,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.ANI,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.DNIS,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.DNISGroup,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Employee,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.EmployeeGroup,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.VoiceExtension,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.VoiceExtensionGroup,			FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Queue,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.QueueGroup,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Team,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Trunk,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrunkGroup,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.MakeBusyReasonCode,		FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.VoiceMailExtension,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.VoiceMailExtensionGroup,				FIELD_PKEY );
			// The only entry whose key column is not Pkey; a Schedule6120 lookup yields
			// tbl6120_SchedNameCode and SCHEDNAMECODE.
			m_DeviceTypeToPkeys.Add( DeviceTypes.Schedule6120,				"SCHEDNAMECODE" );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Site,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.MediaServer,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.Division,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficRoutePlan,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficRouteList,					FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficRoute,						FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficAttendantGroup,		FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficAttendantConsole,		FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficAttendant,				FIELD_PKEY );
			m_DeviceTypeToPkeys.Add( DeviceTypes.TrafficDTMFGroup,					FIELD_PKEY );
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The reference names passed here are replaced by PerformLookup; TablesConfiguration
		/// passes empty strings for both.
		/// </summary>
		public LookupForeignKeyMapping( string foreignKeyColumnName, 
										string referenceTableName, 
										string referenceColumnName, 
										Table parentTable,
										string lookupFieldName,
										string lookupType )
			: base( foreignKeyColumnName, 
					referenceTableName, 
					referenceColumnName, 
					parentTable )
		{
			// initialize
			m_LookupFieldName	= lookupFieldName;
			m_LookupType		= lookupType;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// For a lookup type other than the two constants, the switch matches no case and the
		/// reference names are left unchanged.
		/// </summary>
		public void PerformLookup( int lookupValue )
		{
			// determine the lookup type
			switch ( m_LookupType )
			{
				case LOOKUP_TYPE_DEVICETYPE:
				{
					LookupByDeviceType( lookupValue );
					break;
				}
				case LOOKUP_TYPE_SIGNVARIABLESOURCETYPE:
				{
					LookupBySignVariableSourceType( lookupValue );
					break;
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Writes straight into the protected base fields, so the mapping object is changed in
		/// place and every holder of it sees the new reference.
		/// </summary>
		private void SetReferenceValues( string fieldName, string tableName )
		{
			m_ReferenceColumnName	= fieldName;
			m_ReferenceTableName	= tableName;
		}

		private void LookupBySignVariableSourceType( int lookupValue )
		{
			// The integer is cast to the enum and boxed, so it matches keys added with that enum
			// type. An int with no entry makes the Hashtable indexer return null, and both
			// reference names become null rather than an exception being thrown.
			SetReferenceValues( (string) m_SignVariableSourceTypeToPkeys[ (WallSignVariableSourceTypes) lookupValue ],
								(string) m_SignVariableSourceTypeTypeToTables[ (WallSignVariableSourceTypes) lookupValue ] );
		}

		private void LookupByDeviceType( int lookupValue )
		{
			// Example: the int value of DeviceTypes.Queue sets the reference column to Pkey and
			// the reference table to tblConfig_Queue.
			SetReferenceValues( (string) m_DeviceTypeToPkeys[ (DeviceTypes) lookupValue ],
								(string) m_DeviceTypeToTables[ (DeviceTypes) lookupValue ] );
		}
		#endregion

		#region Public Accessors
		/// <summary>
		/// LookupFieldName and LookupType are fixed at construction; only the inherited reference
		/// names change.
		/// </summary>
		public string LookupFieldName
		{
			get { return m_LookupFieldName; }
		}

		public string LookupType
		{
			get { return m_LookupType; }
		}
		#endregion
	}
}
