/*
 * Holds process-wide connector configuration in static fields, set by the static constructor,
 * which runs once before the class is first used. That constructor registers
 * AnalyticsDataSourceFactory with SourceFactoryRegistry. It also maps operation names to the types
 * that handle them, such as AnalyticsQueryOperation and OAuthOperation.
 */
using System;
using System.Windows.Forms;

namespace SqlFunctions
{
	internal class ConnectorSetup
	{
		public static bool IsConfigured;

		public static bool IsRegistered;

		public static string[] ExtraSchemaNames;

		public static string[] CustomSchemaNames;

		public static EntryMap<string, global::System.Type> OperationTypes;

		public static EntryMap<string, global::System.Type> ExtraOperationTypes;

		public static SettingsStore ConnectionSettings;

		static ConnectorSetup()
		{
			IsConfigured = false;
			IsRegistered = false;

			ExtraSchemaNames = new string[]{};

			CustomSchemaNames = new string[] {"CreateCustomSchema.RSB"};

			OperationTypes = new EntryMap<string, global::System.Type>();

			// Left null rather than empty, unlike OperationTypes.
			ExtraOperationTypes = null;

			ConnectionSettings = new SettingsStore();

			// ConnectionSettings starts with two entries, each given as a name=value string.
			ConnectionSettings.Add("UseOAuth=*");
			ConnectionSettings.Add("XAuthProperties=User,Password");

			SourceFactoryRegistry.Register(new AnalyticsDataSourceFactory());

			OperationTypes.Ji("MELMETRO.GOOGLEANALYTICSADOOPS.GETANALYTICSDATA", typeof(AnalyticsQueryOperation));
			OperationTypes.Ji("MELMETRO.GOOGLEANALYTICSADOOPS.CREATESCHEMA", typeof(CreateSchemaOperation));
			OperationTypes.Ji("MELMETRO.GOOGLEANALYTICSADOOPS.OAUTH", typeof(OAuthOperation));
			OperationTypes.Ji("MELMETRO.GOOGLEANALYTICSADOOPS.TESTCONNECTION", typeof(TestConnectionOperation));
			OperationTypes.Ji("MELMETRO.GOOGLEANALYTICSOPS.CLOSEHTTPCONNECTION", typeof(CloseConnectionsOperation));
		}
	}
}
