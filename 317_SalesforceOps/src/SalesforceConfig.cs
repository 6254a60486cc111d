/*
 * Holds process-wide driver settings as static fields and fills them in the static constructor,
 * which C# runs once before the class is first used. That constructor records connection options,
 * registers a HandlerFactory, maps command names to the command classes and registers the SOQL
 * functions. SalesforceFunction describes one such function and how its value is read from a
 * result row. SchemaSourceAdapter hands allowed values and field formatting to a JoinQueryBuilder.
 */
using System;

namespace SalesforceOps {
	/// <summary>
	/// Holds the Salesforce driver initialization.
	/// </summary>
	internal class SalesforceConfig {
		public static bool DebugEnabled = false;

		public static bool StrictMode = true;

		public static string DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss;";

		/// <summary>
		/// Six aggregate names, each of which is also registered as a function in the static
		/// constructor.
		/// </summary>
		public static String[] AggregateFunctionNames = {
										 "SUM",
											"COUNT",
											"AVG",
											"MIN",
											"MAX",
											"COUNT_DISTINCT"
										};
		/// <summary>
		/// Left null; nothing in this class assigns it.
		/// </summary>
		public static String[] ReservedNames = null;

		/// <summary>
		/// Filled in the static constructor with twelve name-to-type pairs.
		/// </summary>
		public static TypeRegistry<String, Type> CommandTypes = new TypeRegistry<String, Type>();

		/// <summary>
		/// Left null; nothing in this class assigns it.
		/// </summary>
		public static TypeRegistry<String, Type> SchemaCache = null;

		public static PropertyList ConnectionOptions = new PropertyList();

		static SalesforceConfig() {
			ConnectionOptions.x("IsJoinSupport=true");
			ConnectionOptions.x("IsBulkModeSupport=true");
			ConnectionOptions.x("UndocumentedProperties=AccessToken");
			// SOQL and ExternalIdColumn match the pseudo-column rows that ListColumnsCommand adds.
			ConnectionOptions.x("PseudoColumns=SOQL,ExternalIdColumn,Type");
			ConnectionOptions.x("UseOAuth=*");
			ConnectionOptions.x("XAuthProperties=User,Password");
			ConnectionOptions.x("UseOAuthForSchemaQuery=true");
			// SystemModstamp is the same column GetDeletedCommand requires as its start bound.
			ConnectionOptions.x("ReplicationTimeCheckColumn=SystemModstamp");
			ConnectionOptions.x("ReplicationSupportDeleted=true");
			ConnectionOptions.x("ReplicationSkipGetDeleted=CaseStatus,ChatterActivity,CollaborationGroup,CollaborationGroupMember,Community,ContentDocument,ContentVersion,ContractStatus,Dashboard,LeadStatus,NewsFeed,OpportunityStage,PartnerRole,ProcessInstance,ProcessInstanceStep,ProcessInstanceWorkitem,SolutionStatus,TaskPriority,TaskStatus,UserLicense");
			// MINDATE is one of the functions registered below.
			ConnectionOptions.x("ReplicationMinFunction=MINDATE");

			ProviderRegistry.R(new HandlerFactory());

			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.EXECUTEOPERATION", typeof(ExecuteOperationCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.CREATESCHEMA", typeof(CreateTableSchemaCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.LISTCOLUMNS", typeof(ListColumnsCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.TESTCONNECTION", typeof(SalesforceClearOperation));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.SELECT", typeof(SalesforceSelectOperation));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.ADD", typeof(AddRowOperation));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.UPDATE", typeof(SalesforceUpdateOperation));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.GETDELETED", typeof(GetDeletedCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.DELETE", typeof(DeleteCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.LISTTABLES", typeof(ListTablesCommand));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.UPLOADATTACHMENT", typeof(SalesforceAttachmentOperation));
			CommandTypes.nM("MELMETRO.SALESFORCEADOOPS.EXECUTESOQL", typeof(ExecuteSoqlCommand));

			// Every function takes exactly one argument. Only CONVERTCURRENCY is registered with
			// timeBased false, so its value is looked up by the lowercased field.n. The other
			// twenty use ColumnNameUtils.l.
			FunctionRegistry.D(new SalesforceFunction("CONVERTCURRENCY", "double", 1, 1, false));
			FunctionRegistry.D(new SalesforceFunction("CALENDAR_MONTH", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("CALENDAR_QUARTER", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("CALENDAR_YEAR", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("DAY_IN_MONTH", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("DAY_IN_WEEK", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("DAY_IN_YEAR", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("DAY_ONLY", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("FISCAL_MONTH", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("FISCAL_QUARTER", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("FISCAL_YEAR", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("HOUR_IN_DAY", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("WEEK_IN_MONTH", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("WEEK_IN_YEAR", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("SUM", "double", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("AVG", "double", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("MIN", "double", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("MINDATE", "datetime", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("MAX", "double", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("COUNT", "int", 1, 1, true));
			FunctionRegistry.D(new SalesforceFunction("COUNT_DISTINCT", "int", 1, 1, true));
		}
	}

	internal sealed class SalesforceFunction : SalesforceFunctionBase {

		/// <summary>
		/// Fixed at construction. It selects how GetValue picks the row key and is what IsTimeBased
		/// reports.
		/// </summary>
		private bool timeBased;

		public SalesforceFunction(String name, string returnType, int minArguments, int maxArguments, bool timeBased)
			: base(name, returnType, minArguments, maxArguments) {
			this.timeBased = timeBased;
		}

		/// <summary>
		/// No computation happens here. The result is what row.yZ returns for a key chosen by
		/// timeBased: ColumnNameUtils.l(field) when true, or the lowercased field.n otherwise.
		/// </summary>
		public override String GetValue(ConnectionProperties row, ColumnInfo2 field, string[] arguments, string[] values) {
			String sqlString;

			if (this.timeBased) {
				String name = ColumnNameUtils.l(field);
				sqlString = row.yZ(name);
			}
			else {
				sqlString = row.yZ(field.n.ToLower());
			}
			return sqlString;
		}

		/// <summary>
		/// Every instance returns true, the date-part functions included.
		/// </summary>
		public override bool IsAggregatable() {
			bool b = true;
			return b;
		}

		public override bool IsTimeBased() {
			bool b = this.timeBased;
			return b;
		}
	}

	internal class SchemaSourceAdapter : SchemaProviderBase {

		/// <summary>
		/// Created once per adapter in the constructor and shared by both overrides.
		/// </summary>
		JoinQueryBuilder builder = null;

		public SchemaSourceAdapter() {
			this.builder = new JoinQueryBuilder();
		}

		public override ValueList<String> GetAllowedValues() {
			ValueList<String> keys = this.builder.GetSpecialKeys();
			return keys;
		}

		public override String FormatValue(String value, RequestInfo info) {
			string result = this.builder.TranslateField(value, info);
			return result;
		}
	}
}
