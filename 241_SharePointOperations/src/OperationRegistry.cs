/*
 * Holds shared registration state in static fields, which the static constructor fills once,
 * before the class is first used. It loads the pseudo column setting, passes a CamlQueryFactory to
 * PluginRegistry.y, and maps uppercase operation keys to operation classes in this namespace,
 * among them ExecuteOperation, GetValidTermsOperation, SelectOperation, InsertItemOperation,
 * UpdateItemOperation and ViewOperation.
 */
using System;
using System.Windows.Forms;
 

namespace SharePointOperations {
	#region HookupClass

    internal class OperationRegistry {
        /// <summary>
        /// None of these flags or arrays is set by this class; isEnabled starts true and both
        /// column arrays start null.
        /// </summary>
        public static bool isInitialized = false;
        public static bool isEnabled = true;
        public static string defaultName = "";
        public static string[] excludedColumns = null;
        public static string[] requiredColumns = null;

        /// <summary>
        /// Keys are complete uppercase strings that map to the Type to create; fallbackTypes starts
        /// null.
        /// </summary>
        public static GenericMap<string, System.Type> operationTypes = new GenericMap<string, System.Type>();
        public static GenericMap<string, System.Type> fallbackTypes = null;
        public static SettingsParser pseudoColumnSettings = new SettingsParser();
        //Constructor responsible for set-up tasks.
        static OperationRegistry() {
            // CAMLQuery and QueryOptions are the same names that SelectOperation reads from its
            // inputs.
            pseudoColumnSettings.I("PseudoColumns=Subfolder,CAMLQuery,QueryOptions,ViewId");
                                
            PluginRegistry.y(new CamlQueryFactory());
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTEOPERATION", typeof(ExecuteOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.CREATESCHEMA", typeof(CreateSchemaOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.GETVALIDTERMS", typeof(GetValidTermsOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTESELECT", typeof(SelectOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTEINSERT", typeof(InsertItemOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTEUPDATE", typeof(UpdateItemOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTEDELETE", typeof(DeleteItemOperation));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.SYSCOLUMNS", typeof(ColumnMetadataLoader));
            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.SYSTABLES", typeof(TableListLoader));

            operationTypes.bL("MELMETRO.SHAREPOINTADOOPS.EXECUTEVIEWOP", typeof(ViewOperation));
        }
	}

	#endregion HookupClass
}
