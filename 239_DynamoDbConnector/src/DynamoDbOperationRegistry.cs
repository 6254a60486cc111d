/*
 * Keeps connector-wide static state: a table from operation identifiers to their implementing
 * classes, connector flags and column lists. The static constructor fills the table with seven
 * entries, adds two name=value flags and registers a DynamoDbOperationFactory with
 * OperationRegistry.
 */
namespace DynamoDbConnector {
	internal class DynamoDbOperationRegistry {
		public static bool IsLoaded;
		public static bool IsConfigured;
		public static string[] RequiredColumns;
		public static string[] OptionalColumns;
		public static TypeDictionary<string, System.Type> OperationTypes = new TypeDictionary<string, System.Type>();
		public static TypeDictionary<string, System.Type> DefaultOperationType;
		
		public static SettingsList ConnectorFlags = new SettingsList();
		
		// <summary>
		// Registers the table function classes that implement the functions supplied by this connector.
		// </summary>
		static DynamoDbOperationRegistry() {
			// All seven identifiers share one upper-case prefix and differ only in the operation
			// suffix.
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.EXECUTEOPERATION", typeof(DynamoDbExecuteOperation));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.SELECT", typeof(SelectItemsCommand));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.ADD", typeof(BatchAddOperation));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.UPDATE", typeof(UpdateItemCommand));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.DELETE", typeof(BatchDeleteOperation));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.RETURNTABLECOLUMNS", typeof(DescribeTableCommand));
			OperationTypes.E("MELMETRO.DYNAMODBADOOPS.RETURNTABLES", typeof(ListTablesCommand));
			ConnectorFlags.f("IsBulkModeSupport=true");
			ConnectorFlags.f("FlexibleSchema=true");
			// Because this runs in the static constructor, the factory is registered once, when
			// the class is first used.
			OperationRegistry.a(new DynamoDbOperationFactory());
		}
	}
}
